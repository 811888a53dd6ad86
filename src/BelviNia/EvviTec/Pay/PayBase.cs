/*
 * Base for the channel payment classes. A subclass's Init fills jo, and Pay stores the purchase
 * details and the caller's callback. OnPayResult later parses the result, calls the callback once
 * and reports successes to analytics. Methods left unoverridden log an error, except exit, which
 * quits through TJTools.
 */
using UnityEngine;
using BelviNia.Tools;
using BelviNia.EvviTec.Tools;

namespace BelviNia.EvviTec.Pay
{
    public class PayBase : TJLogger
    {
        // java中AndroidJavaObject对象
        protected AndroidJavaObject jo;
        /// <summary>
        /// Held from Pay until a result clears it. A second Pay before a result replaces the first
        /// callback, which then never runs.
        /// </summary>
        protected System.Action<bool> payCallBack;

        /// <summary>
        /// Saved by Pay so that OnPayResult can report the purchase to AnalyzePay.
        /// </summary>
        protected string mMoneyAmount;
        protected string mProductName;
        protected string mProduceDesc;

        public virtual void Init(params string[] key)
        {
            TJLogError("请重载 Init 方法");
        }

        public virtual void Pay(string moneyAmount, string productName, string produceDesc, System.Action<bool> payCallBack)
        {
            mMoneyAmount = moneyAmount;
            mProductName = productName;
            mProduceDesc = produceDesc;

            // jo is null until a subclass Init sets it, so calling Pay first throws
            // NullReferenceException.
            jo.Call("pay", moneyAmount, productName, produceDesc);
            this.payCallBack = payCallBack;
        }

        public virtual void OnPayResult(string result)
        {
            // Only field 0 is read: "0" means success, "1" failure and "-1" cancel. Any other
            // value, including an empty string, leaves the callback pending.
            string[] results = result.Split('|');
            if ("0" == results[0])
            {
                TJLog("支付成功");

                if (payCallBack != null)
                {
                    payCallBack(true);
                    payCallBack = null;
                }
                TJSDKBase.Instance.AnalyzePay(mMoneyAmount, mProductName);
            }
            else if ("1" == results[0])
            {
                TJLog("支付失败");
                if (payCallBack != null)
                {
                    payCallBack(false);
                    payCallBack = null;
                }
            }
            else if ("-1" == results[0])
            {
                TJLog("支付取消");
                if (payCallBack != null)
                {
                    payCallBack(false);
                    payCallBack = null;
                }
            }
        }

        public virtual void OnLoginGame()
        {
            TJLogError("请重载 OnLoginGame 方法");
        }

        public virtual void OnSwitchAccount()
        {
            TJLogError("请重载 OnSwitchAccount 方法");
        }

        public virtual void OnExitGame()
        {
            TJTools.Instance.QuitGame();
        }
    }
}
