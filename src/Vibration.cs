/*
 * A short vibration of the device, when vibration is on in GameSettings (Android only).
 */
using UnityEngine;

public static class Vibration
{
	public static void Vibrate(int milliseconds)
	{
		if (!GameSettings.IsVibroEnabled() || Application.platform != RuntimePlatform.Android)
			return;
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject vibrator = activity.Call<AndroidJavaObject>("getSystemService", "vibrator");
		vibrator.Call("vibrate", (long)milliseconds);
	}
}
