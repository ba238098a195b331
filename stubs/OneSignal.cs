// Stand-in for the OneSignal push SDK: no push server here, so nothing is subscribed; a host or test hands notifications in via NotificationReceived/NotificationOpened.
using System.Collections.Generic;

public static class OneSignal
{
	public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
	public enum OSInFocusDisplayOption { None, InAppAlert, Notification }
	public delegate void NotificationReceivedHandler(OSNotification n);
	public delegate void NotificationOpenedHandler(OSNotificationOpenedResult r);
	public delegate void PermissionObservable(OSPermissionStateChanges c);
	public delegate void SubscriptionObservable(OSSubscriptionStateChanges c);

	public static OSInFocusDisplayOption inFocusDisplayType;
	public static event PermissionObservable permissionObserver;
	public static event SubscriptionObservable subscriptionObserver;
	static NotificationReceivedHandler received;
	static NotificationOpenedHandler opened;

	public class Builder
	{
		NotificationReceivedHandler r;
		NotificationOpenedHandler o;
		public Builder HandleNotificationReceived(NotificationReceivedHandler h) { r = h; return this; }
		public Builder HandleNotificationOpened(NotificationOpenedHandler h) { o = h; return this; }
		public void EndInit() { received = r; opened = o; }
	}

	/// <summary>
	/// Empty in this stub, so the levels are ignored, whereas the OneSignal SDK sets its log and
	/// alert levels here.
	/// </summary>
	public static void SetLogLevel(LOG_LEVEL logLevel, LOG_LEVEL visualLevel) { }
	/// <summary>
	/// The app id is ignored and nothing is registered here, unlike the OneSignal SDK, which starts
	/// its push setup with that id.
	/// </summary>
	public static Builder StartInit(string appId) => new Builder();
	/// <summary>
	/// This always returns a new default state (not subscribed, no user id), unlike the SDK, which
	/// reports the device's current state.
	/// </summary>
	public static OSPermissionSubscriptionState GetPermissionSubscriptionState() => new OSPermissionSubscriptionState();
	public static void NotificationReceived(OSNotification n) => received?.Invoke(n);
	public static void NotificationOpened(OSNotificationOpenedResult r) => opened?.Invoke(r);
}

public class OSNotificationPayload
{
	public string body;
	public Dictionary<string, object> additionalData;
	public OSNotificationPayload(string body, Dictionary<string, object> additionalData = null) { this.body = body; this.additionalData = additionalData; }
}

public class OSNotification
{
	public enum DisplayType { Notification, InAppAlert, None }
	public OSNotificationPayload payload;
	public DisplayType displayType;
	public OSNotification(OSNotificationPayload payload) { this.payload = payload; }
}

public class OSNotificationAction
{
	public string actionID;
	public OSNotificationAction(string actionID) { this.actionID = actionID; }
}

public class OSNotificationOpenedResult
{
	public OSNotification notification;
	public OSNotificationAction action;
	public OSNotificationOpenedResult(OSNotification notification, OSNotificationAction action) { this.notification = notification; this.action = action; }
}

public enum OSNotificationPermission { NotDetermined, Denied, Authorized }
public class OSPermissionState { public OSNotificationPermission status; }
public class OSPermissionStateChanges { public OSPermissionState to = new OSPermissionState(); }
public class OSSubscriptionState { public bool subscribed; public string userId; }
public class OSSubscriptionStateChanges { public OSSubscriptionState to = new OSSubscriptionState(); }
public class OSPermissionSubscriptionState { public OSSubscriptionState subscriptionStatus = new OSSubscriptionState(); }

namespace OneSignalPush.MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj) => System.Text.Json.JsonSerializer.Serialize(obj);
	}
}
