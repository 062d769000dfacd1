using UnityEngine;

/// <summary>
/// Google Play Games services: sign-in, leaderboard, achievements and saving. It lives on the
/// Google prefab that HomeUI creates once, and it outlives scene loads.
/// </summary>
public class GoogleServiceCall : MonoBehaviour {
	public static GoogleServiceCall instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
	public void Authenticate () {
		Social.localUser.Authenticate (success => Debug.Log ("Sign in: " + success));
	}
	public void PostToLeaderboard (int score) {
		Social.ReportScore (score, GPGSIds.leaderboard_ant_smasher_score, success => Debug.Log ("Leaderboard post " + score + ": " + success));
	}
	public void UnlockAchievement (string id) {
		Social.ReportProgress (id, 100.0, success => Debug.Log ("Achievement " + id + ": " + success));
	}
	public void ShowLeaderboardUI () {
		Social.ShowLeaderboardUI ();
	}
	public void ShowAchievementsUI () {
		Social.ShowAchievementsUI ();
	}
	/// <summary>
	/// Saves the stored progress (best score, settings).
	/// </summary>
	public void AutoSave () {
		PlayerPrefs.Save ();
	}
}
