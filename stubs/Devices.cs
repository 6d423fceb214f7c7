// Stand-in for the touch joystick: the host sets its position.
public class Joystick : UnityEngine.MonoBehaviour { public UnityEngine.Vector2 position; }

// Stand-in for the ad service: shows nothing, keeps whether an ad is up.
public static class AdvertisementHandler
{
	public static bool shown;
	public static void ShowAds () => shown = true;
	public static void HideAds () => shown = false;
}
