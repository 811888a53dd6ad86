/* Stand-in for the game's iOS native plugin (billing and local notifications), built into
   lib__Internal.so so that DllImport("__Internal") finds it. The store answers unpaid and has
   nothing to restore; notifications are printed, not scheduled. */
#include <stdio.h>

typedef void (*PayResultDelegate)(const char *goodID, int flag);

static PayResultDelegate initCallback;

void initPay(PayResultDelegate callBack)
{
    initCallback = callBack;
}

void pay(const char *goodID, PayResultDelegate callBack)
{
    callBack(goodID, 0);
}

void restorePay(PayResultDelegate callBack)
{
    callBack("", 0);
}

void registerLocalNotification(int notifyTime, const char *message)
{
    printf("iOS: notification \"%s\" in %d s\n", message, notifyTime);
    fflush(stdout);
}

void cancelLocalNotification(void)
{
    printf("iOS: notifications cancelled\n");
    fflush(stdout);
}
