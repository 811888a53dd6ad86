/*
 * Bridges in-app purchases to native functions linked into the app. Init, Pay and RestorePay each
 * replace one static delegate with the caller's action. Each then hands the native side the static
 * PayResultCallback, which forwards every result to whichever delegate is current.
 */
using AOT;
using System.Runtime.InteropServices;
using BelviNia.LANLANIA.Tools;

namespace BelviNia.LANLANIA
{
    public class ApplePay : MonoSingleton<ApplePay>
    {
        [DllImport("__Internal")]
        private static extern void pay(string goodID, PayResultDelegate callBack);

        [DllImport("__Internal")]
        private static extern void restorePay(PayResultDelegate callBack);

        [DllImport("__Internal")]
        private static extern void initPay(PayResultDelegate callBack);

        public delegate void PayResultDelegate(string goodID, bool flag);  // 委托
        /// <summary>
        /// Only one caller is served at a time. Pay("a", first) followed by RestorePay(second)
        /// before the result means the result for "a" reaches second.
        /// </summary>
        static PayResultDelegate payResultDelegate = null;  // 委托实例
        public void Init(System.Action<string, bool> callBack)
        {
            payResultDelegate = (goodID, flag) => { callBack(goodID, flag); };
            initPay(PayResultCallback);
        }

        public void Pay(string goodID, System.Action<string, bool> callBack)
        {
            payResultDelegate = (gID, flag) => { callBack(gID, flag); };
            pay(goodID, PayResultCallback);
        }

        public void RestorePay(System.Action<string, bool> callBack)
        {
            payResultDelegate = (goodID, flag) => { callBack(goodID, flag); };
            restorePay(PayResultCallback);
        }

        /// <summary>
        /// Under AOT, native code can call back only into a static method marked this way, which is
        /// why the caller's action lives in the static field.
        /// </summary>
        [MonoPInvokeCallback(typeof(PayResultDelegate))]
        private static void PayResultCallback(string goodID, bool flag)
        {
            if (payResultDelegate != null)
            {
                payResultDelegate(goodID, flag);
            }
        }
    }
}
