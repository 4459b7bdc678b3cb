/*
 * Schedules a weekly Android local notification by calling static methods on a Java notification
 * class through AndroidJavaClass. On start, a stored preference value of 3 cancels and then
 * re-sends notification 4657; any other value resets the preference to 1.
 */
using UnityEngine;

public class TGLocalNotification : MonoBehaviour {
	string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
	string unityClass = "com.unity3d.player.UnityPlayerNativeActivity";

	static int WEEKLY_NOTIFICATION = 4657;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("WEEKLY_NOTIFICATION") == 3){
			CancelNotification(WEEKLY_NOTIFICATION);
			// Cancelling first replaces any pending notice with that id; 7*24*60*60 gives 604800
			// seconds, one week.
			SendNotification(WEEKLY_NOTIFICATION,  7 * 24 * 60 * 60, "Are you ready to FUN? Come back and play NOW!");
		}else{
			PlayerPrefs.SetInt("WEEKLY_NOTIFICATION", 1);
		}
	}

	//Sending Notifications
	public void SendNotification(int id, long seconds, string message){
		bool vibrate = true;
		bool sound = true;
		Color32 smallIconColor = new Color32(0xff, 0x44, 0x44, 0xff);
		bool lights = true;
		string largeIcon = "app_icon";

		AndroidJavaClass notificationManager = new AndroidJavaClass(fullClassName);
		if (notificationManager != null){
			// Seconds become milliseconds, and the colour is packed as RGB, so 0xff4444 gives
			// 16711680 + 17408 + 68 = 16729156.
			notificationManager.CallStatic("SetNotification", id, unityClass, seconds * 1000, Application.productName, message, message, vibrate ? 1 : 0, sound ? 1 : 0, lights ? 1 : 0, largeIcon, "notify_icon_small", smallIconColor.r * 65536 + smallIconColor.g * 256 + smallIconColor.b);
		}
	}

	//Cancel Notifications
	public void CancelNotification(int id){
		AndroidJavaClass notificationManager = new AndroidJavaClass(fullClassName);
		if ( notificationManager != null ){
			notificationManager.CallStatic( "CancelNotification", id );
		}
	}


}
