/*
 * Fills a plain-text intent with the app's store page address and starts it from the running Unity
 * activity, each step a call through Unity's Java bridge.
 */
using UnityEngine;

/// <summary>
/// Shares the store link through Android's ACTION_SEND text intent.
/// </summary>
public class ShareIntent {
	public static void shareApp () {
		// The same store link that HomeUI.rateUs opens.
		string link = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier + "&hl=en";
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		// Each of Intent's setters returns the intent itself, so it is called typed as
		// AndroidJavaObject and its result is dropped.
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), link);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}
}
