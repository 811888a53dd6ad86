/*
 * Exposes two native functions linked into the app as singleton methods. One registers a
 * notification with a time and message, the other cancels; both pass their arguments through
 * unchanged.
 */
using System.Runtime.InteropServices;
using BelviNia.LANLANIA.Tools;

namespace BelviNia.LANLANIA
{
    public class LocalPush : MonoSingleton<LocalPush>
    {
        [DllImport("__Internal")]
        private static extern void registerLocalNotification(int notifyTime, string message);

        [DllImport("__Internal")]
        private static extern void cancelLocalNotification();

        public void RegisterLocalNotification(int notifyTime, string message)
        {
            registerLocalNotification(notifyTime, message);
        }

        public void CancelLocalNotification()
        {
            cancelLocalNotification();
        }
    }
}
