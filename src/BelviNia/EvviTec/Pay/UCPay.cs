/*
 * Binds payments to the Unity activity with two keys, logs in during Init and forwards exit to the
 * Java side. It also defines UnityCallback, an AndroidJavaProxy for the Java interface
 * com.tj.sdk.UnityCallback that hands each string from Java to a C# action, as OppoPay uses it.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class UCPay : PayBase
    {
        public class Direction
        {
            public const string landscape = "landscape";
            public const string portrait = "portrait";
        }

        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init", key[0], key[1]);
            OnLoginGame();
        }

        public override void OnLoginGame()
        {
            jo.Call("login");
        }

        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}

public class UnityCallback : AndroidJavaProxy
{
    private System.Action<string> onCallback;

    public UnityCallback(System.Action<string> action) : base("com.tj.sdk.UnityCallback")
    {
        onCallback = action;
    }

    /// <summary>
    /// AndroidJavaProxy dispatches Java calls by method name, so this name must match the interface
    /// method. A null action makes the call a no-op.
    /// </summary>
    public void OnCallback(string data)
    {
        if (onCallback != null)
        {
            onCallback(data);
        }
    }
}
