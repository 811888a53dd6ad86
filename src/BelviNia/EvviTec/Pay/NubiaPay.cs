/*
 * Binds payments to the Unity activity, registering the result callback before passing three keys
 * to init. Everything else is inherited from PayBase.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class NubiaPay : PayBase
    {
        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init",key[0],key[1],key[2]);
        }
    }
}
