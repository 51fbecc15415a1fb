using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class is used to manage sending notifications appropriately on different platforms.
/// </summary>
public class AdvrNotificationHelper : MonoBehaviour {

	public struct AdvrNotification{
		public string productName;
		public string productUrl;
	}

	public static bool shouldSendNotificationLater = false;

#pragma warning disable 414 // Used by library
	public static string KEY_IOS_URL = "KEY_APP_URL";
#pragma warning restore 414

	public static bool autoSend = true;

	/// <summary>
	/// A static queue shared by all instances and kept across scene loads. addNotification fills it
	/// and TakeNotifyAction drains it.
	/// </summary>
	private static List<AdvrNotification> notificationsToSend = new List<AdvrNotification>();

	private bool oculusPresence;

	/// <summary>
	/// If all setup correctly when sending notification in the background, the notification will always be cleared once Unity starts up.
	/// However, you can optionally use this test mechanism to send a notification a second time after app start to support clearing the notifications.
	/// This needs to be called BEFORE DRAMERIA is initialized.
	/// </summary>
	public static void addNotification (AdvrNotification toAdd) {
		notificationsToSend.Add (toAdd);
		shouldSendNotificationLater = true;
	}
	
	public static List<AdvrNotification> getNotifications () {
		return notificationsToSend;
	}
	// Use this for initialization
	 void Start () {
		DontDestroyOnLoad (gameObject); // Required for iOS notifications to work. Fixes a Unity bug.
	}

	// Update is called once per frame
	 void Update () {

	}

	/// <summary>
	/// Going to the background sends the queue. OnApplicationQuit does the same when the app quits.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) { // Plugged in DRAMERIA notification script
			TakeNotifyAction();
		} else { // App resuming
			ConvertNotificationiOS();
		}
	}

	// Android
	void OnApplicationQuit() {
		TakeNotifyAction();
	}
		
	public static void SendNotificationAndroid (AdvrNotification notification) {
		NativeUtils.SendNotification(notification.productName, notification.productUrl);
	}

	public static void SendNotificationIos (AdvrNotification notificationData) {
	}
		
	/// <summary>
	/// Sends all queued notifications if any were added with addNotification, then clears the queue.
	/// </summary>
	public static void TakeNotifyAction() {
		if (shouldSendNotificationLater) {
			List<AdvrNotification> notifications = getNotifications ();
			// Every queued item goes through the Android path.
			foreach (var notification in notifications) {
					SendNotificationAndroid (notification);
			}
			// Cleared after sending so that a later pause or quit doesn't resend.
			notifications.Clear ();
			shouldSendNotificationLater = false;
		}
	}
		

	public static void ConvertNotificationiOS() {
	}
}
