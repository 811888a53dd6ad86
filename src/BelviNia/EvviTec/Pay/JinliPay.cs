/*
 * Binds payments to the Unity activity and registers the result callback without passing any keys.
 * Pay and result parsing come from PayBase, and exit goes to the Java side instead of quitting
 * directly.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class JinliPay : PayBase
    {
        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
        }

        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
