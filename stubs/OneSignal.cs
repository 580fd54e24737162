// Stand-in for the OneSignal push plug-in (global namespace): EndInit keeps the app id and the
// opened-handler and prints that notifications are registered. No push service is reached.
using Stubs;

public class OSNotificationOpenedResult { }

public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public static OSInFocusDisplayOption inFocusDisplayType;

    static string appId;
    static NotificationOpened opened;

    public static UnityBuilder StartInit(string appId, string googleProjectNumber) => new UnityBuilder { appId = appId };

    public class UnityBuilder
    {
        internal string appId;
        NotificationOpened handler;

        public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
        {
            this.handler = handler;
            return this;
        }

        public void EndInit()
        {
            OneSignal.appId = appId;
            opened = handler;
            Device.Print("notifications registered " + appId);
        }
    }
}
