// Stand-in for the Simple Android Notifications package: Assets.SimpleAndroidNotifications.NotificationIcon
// (the small icon of a notification; the game only names the type).
namespace Assets.SimpleAndroidNotifications
{
	/// <summary>The small icon shown with a notification.</summary>
	public enum NotificationIcon
	{
		Bell
	}
}
