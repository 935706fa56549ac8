// Stand-in for the OneSignal SDK (a push service, not rebuilt): Init keeps the handler; no notification
// ever arrives here.
using System.Collections.Generic;

public static class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
    static NotificationReceived handler;

    public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationDelegate)
    {
        handler = notificationDelegate;
    }
}
