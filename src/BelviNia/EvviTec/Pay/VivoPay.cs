/*
 * Binds payments to the Unity activity with three keys and the result callback. Pay normalises the
 * amount to two decimals, and exit is forwarded to the Java side.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    public class VivoPay : PayBase
    {
        public enum PayType
        {
            // 卡支付
            board,
            // 微信支付
            weixin,
            // 支付宝支付
            alipay
        }

        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
            jo.Call("init", key[0], key[1], key[2]);
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            // The formatted value is both sent and stored, so analytics also gets "6.00" for an
            // input of "6". A non-numeric amount throws FormatException.
            mMoneyAmount = float.Parse(moneyAmount).ToString("0.00");
            mProductName = productName;
            mProduceDesc = produceDesc;

            jo.Call("pay", mMoneyAmount, productName, produceDesc);
            this.payCallBack = payCallBack;
        }

        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }
}
