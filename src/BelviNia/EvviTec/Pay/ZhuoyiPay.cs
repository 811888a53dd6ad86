/*
 * Holds two alternative payment bindings that both register the same result callback and rely on
 * PayBase for result parsing. ZhuoyiOldPay drives the Unity activity directly, sends the raw
 * amount and forwards exit to Java. ZhuoyiPay creates its own Java object by class name and sends
 * the amount in hundredths.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    /// <summary>
    /// jar包内不接收pay的结果
    /// </summary>
    public class ZhuoyiOldPay : PayBase
    {
        public override void Init(string[] key)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            jo.Call("setCallBack", "TJSDK", "OnPayResult");
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;

            // The amount text is passed through as given, with no conversion.
            jo.Call("pay", moneyAmount, productName, produceDesc);
            this.payCallBack = payCallBack;
        }

        public override void OnExitGame()
        {
            jo.Call("onExitGame");
        }
    }

    /// <summary>
    /// jar包内不写pay方法，单独调用
    /// </summary>
    public class ZhuoyiPay : PayBase
    {
        public override void Init(string[] key)
        {
            // Guarding on jo keeps a second Init from creating and initialising another Java
            // object.
            if (jo == null)
            {
                jo = new AndroidJavaObject("com.zhuoyi.pay.Main");
                jo.Call("init", key[0], key[1]);
                jo.Call("setCallBack", "TJSDK", "OnPayResult");
            }
        }

        public override void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;

            // "6.5" is sent as "650", rounded to the nearest hundredth.
            jo.Call("pay", Mathf.RoundToInt(float.Parse(moneyAmount) * 100).ToString(), productName, produceDesc);
            this.payCallBack = payCallBack;
        }
    }
}
