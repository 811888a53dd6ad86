/*
 * Binds payments to the Unity activity with one key and logs in as guest during Init. Account
 * switch maps to its own Java call. Pay sends the amount in tenths as a string.
 */
using BelviNia.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace BelviNia.EvviTec.Pay
{
    public class YYBPay : PayBase
    {
        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init", key[0]);
            OnLoginGame();
        }

        public override void OnLoginGame()
        {
            jo.Call("login_guest");
        }

        public override void OnSwitchAccount()
        {
            jo.Call("doSdkSwitchAccount");
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;

            // Sends truncated tenths: "6.5" becomes "65", and "6.55" also becomes "65".
            jo.Call("pay", ((int)(float.Parse(moneyAmount) * 10)).ToString(), productName, produceDesc);
            this.payCallBack = payCallBack;
        }
    }
}
