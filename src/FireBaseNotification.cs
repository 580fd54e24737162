/*
 * Sets up OneSignal push notifications on Start, registers HandleNotificationOpened for opened
 * notifications, and shows notifications even while the app is in focus.
 */
using UnityEngine;


using DG.Tweening;

public class FireBaseNotification : MonoBehaviour
{
    private static OneSignal.NotificationOpened myAction;

    // Start is called before the first frame update
    void Start()
    {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null).HandleNotificationOpened(HandleNotificationOpened).EndInit();
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;




    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

}
