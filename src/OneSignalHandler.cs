using UnityEngine;
using OneSignalPush.MiniJSON;
using UnityEngine.UI;

/// <summary>
/// Starts OneSignal push at Start, using the app id held by AdsManager, and logs subscription and
/// permission changes.
/// </summary>
public class OneSignalHandler : MonoBehaviour
{

    /// <summary>
    /// This is static because the handlers are static. The last received or opened notification
    /// overwrites it.
    /// </summary>
    private static string extraMessage;

    void Start()
    {
        // Enable line below to enable logging if you are having issues setting up OneSignal. (logLevel, visualLogLevel)
        OneSignal.SetLogLevel(OneSignal.LOG_LEVEL.VERBOSE, OneSignal.LOG_LEVEL.NONE);

        // The received and opened handlers are attached on the builder before EndInit completes
        // setup.
        OneSignal.StartInit(AdsManager.Instance.onesignalAppId)

        .HandleNotificationReceived(HandleNotificationReceived)
        .HandleNotificationOpened(HandleNotificationOpened)
        .EndInit();

        // Notifications that arrive while the app is in focus are shown as system notifications,
        // not in-app alerts.
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
        // The observers are added after init and are never removed here.
        OneSignal.permissionObserver += OneSignal_permissionObserver;
        OneSignal.subscriptionObserver += OneSignal_subscriptionObserver;

        OSPermissionSubscriptionState pushState = OneSignal.GetPermissionSubscriptionState();
        Debug.Log("pushState.subscriptionStatus.subscribed : " + pushState.subscriptionStatus.subscribed);
        Debug.Log("pushState.subscriptionStatus.userId : " + pushState.subscriptionStatus.userId);
    }

    void OneSignal_subscriptionObserver(OSSubscriptionStateChanges stateChanges)
    {
        Debug.Log("stateChanges: " + stateChanges);
        Debug.Log("stateChanges.to.userId: " + stateChanges.to.userId);
        Debug.Log("stateChanges.to.subscribed: " + stateChanges.to.subscribed);
    }

    void OneSignal_permissionObserver(OSPermissionStateChanges stateChanges)
    {
        Debug.Log("stateChanges.to.status: " + stateChanges.to.status);
    }

    // Called when your app is in focus and a notificaiton is recieved.
    // The name of the method can be anything as long as the signature matches.
    // Method must be static or this object should be marked as DontDestroyOnLoad
    private static void HandleNotificationReceived(OSNotification notification)
    {
        OSNotificationPayload payload = notification.payload;
        string message = payload.body;

        print("GameControllerExample:HandleNotificationReceived: " + message);
        print("displayType: " + notification.displayType);

        extraMessage = "Notification received with text: " + message;

        var additionalData = payload.additionalData;
        if (additionalData == null)
        {
            Debug.Log("[HandleNotificationReceived] Additional Data == null");
            // A notification without additional data ends here after logging.
            return;
        }
        Debug.Log("[HandleNotificationReceived] message " + message + ", additionalData: " + Json.Serialize(additionalData));
    }

    // Called when a notification is opened.
    // The name of the method can be anything as long as the signature matches.
    // Method must be static or this object should be marked as DontDestroyOnLoad
    public static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        OSNotificationPayload payload = result.notification.payload;

        string message = payload.body;
        string actionID = result.action.actionID;

        print("GameControllerExample:HandleNotificationOpened: " + message);
        extraMessage = "Notification opened with text: " + message;

        var additionalData = payload.additionalData;
        if (additionalData == null)
        {
            Debug.Log("[HandleNotificationOpened] Additional Data == null");
        }
        else
        {
            Debug.Log("[HandleNotificationOpened] message " + message + ", additionalData: " + Json.Serialize(additionalData));
            if (additionalData.ContainsKey("package"))
            {
                // The cast expects "package" to hold a string value.
                string _package = (string)additionalData["package"];
                Debug.Log("Package Name :: " + _package);
            }
            if (additionalData.ContainsKey("incentive"))
            {
                // "incentive" must arrive as a string of digits. A non-string value fails the
                // cast, and non-numeric text makes int.Parse throw.
                int _incentive = int.Parse((string) additionalData["incentive"]);
                Debug.Log("Incentive bonus :: " + _incentive);
            }
        }

        // When an action id is present, it replaces the opened-text message.
        if (actionID != null) {
            extraMessage = "Pressed ButtonId: " + actionID;
        }
    }
}
