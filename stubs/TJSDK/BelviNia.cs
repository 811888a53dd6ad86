// Stand-in for the TJ SDK's tools: logger, toasts, rating channels and the singleton base.
using UnityEngine;

namespace BelviNia.Tools
{
    public class TJLogger
    {
        public void TJLog(string message)
        {
            Debug.Log("[" + GetType().Name + "] " + message);
        }

        public void TJLogError(string message)
        {
            Debug.LogError("[" + GetType().Name + "] " + message);
        }
    }
}

namespace BelviNia.EvviTec.Tools
{
    public class TJTools
    {
        public static TJTools Instance = new TJTools();

        public void ShowToast(string message)
        {
            Debug.Log("Toast: " + message);
        }

        public void QuitGame()
        {
            Application.Quit();
        }
    }
}

namespace BelviNia.Rate
{
    public class RateApp
    {
        public enum Channel
        {
            huawei
        }
    }
}

namespace BelviNia.LANLANIA.Tools
{
    /// <summary>
    /// Instance finds the object named after T, or makes it.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = GameObject.Find(typeof(T).Name);
                    if (go == null)
                    {
                        go = new GameObject(typeof(T).Name);
                        go.AddComponent<T>();
                    }
                    instance = go.GetComponent<T>();
                }
                return instance;
            }
        }
    }
}

namespace TJPlatform
{
}
