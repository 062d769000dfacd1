/*
 * Drives the main menu. On load it creates the services singleton if it is missing, spawns the ad
 * object, shows a banner after 0.2 s and authenticates. Buttons toggle sound, reset the best
 * score, open and close the options menu, rate, share and quit. Starting the game goes through
 * loadingScene: the first call shows a wait panel and runs CheckConnection, which sets the
 * "GoogleSignIn" key to 0 so that a later call loads scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.aeksaekhow.androidnativeplugin;

public class HomeUI : MonoBehaviour 
{
	public GameObject optionMenu;
	public Button btnMusic;
	[SerializeField]
	private GameObject googleInstance;
	public GameObject Googlewait;
	// Use this for initialization
	void Awake () {
		Application.targetFrameRate = 60;
		if (GoogleServiceCall.instance == null) {
			Instantiate (googleInstance);
		}
	}
	IEnumerator gotobadd()
	{
		yield return new WaitForSeconds (0.2f);
		AdsCotroller.ShowAdsBnner ();
	}
	void Start () 
	{
		GameObject go = Instantiate (Resources.Load("GoogleAdd", typeof(GameObject))) as GameObject;
		go.name = "GoogleAdd";
		StartCoroutine (gotobadd());
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Googlewait.SetActive (false);
		if (googleInstance != null) {

			GoogleServiceCall.instance.Authenticate();
		}
		UnityAndroidExtras.instance.Init ();


		if (btnMusic != null) {
			// The default of 1 means a first launch shows the on sprite.
			if (PlayerPrefs.GetInt ("Sound",1)==0)
				btnMusic.image.overrideSprite = Resources.Load<Sprite> ("sprites/off");
			else
				btnMusic.image.overrideSprite = Resources.Load<Sprite> ("sprites/on");
		}
		else
		{
		
		}
	}
	bool isRunning;
	// Update is called once per frame
	void Update () 
	{

	}
	public void MusicControll()
	{
		if (btnMusic != null) {
			// Flips "Sound" between 1 and 0. AudioManager reads the key every frame, so the music
			// follows at once.
			if (PlayerPrefs.GetInt ("Sound",1) != 0) {
				PlayerPrefs.SetInt ("Sound", 0);
				btnMusic.image.overrideSprite = Resources.Load<Sprite> ("sprites/off");
			} else {
				PlayerPrefs.SetInt ("Sound", 1);
				btnMusic.image.overrideSprite = Resources.Load<Sprite> ("sprites/on");
			}
		}
	}



	public void playButton()
	{
			Application.LoadLevel (1);
	}
	public void resetScore()
	{
		// Removes the stored best score ("LevelC"), so the next round's score becomes the best.
		PlayerPrefs.DeleteKey("LevelC");
		AndroidNativePlugin.ShowToastMessage ("HighScore Board has been Reset", ToastTimeLength.Long);
	}
	public void gotoMenu()
	{
		optionMenu.SetActive (false);
	}
	public void clickOnOption()
	{
		optionMenu.SetActive (true);
	}
	public void _QuiteGame()
	{
		Application.Quit ();
	}

	public void loadingScene()
	{
		// The key defaults to −1, so the first click always shows the wait panel instead of
		// loading.
		if (PlayerPrefs.GetInt ("GoogleSignIn",-1) == 0)
		{
			Googlewait.SetActive(false);
			StartCoroutine(SwitchScene());
		}
		else
		{
			Googlewait.SetActive (true);
			// isRunning keeps repeated clicks from starting a second check.
			if (isRunning == false)
				StartCoroutine (CheckConnection ());
		}
	}

	IEnumerator SwitchScene()
	{
		yield return new WaitForSeconds(0.5f);
		Resources.UnloadUnusedAssets();
			Application.LoadLevel (1);
	}

	IEnumerator CheckConnection()
	{

		isRunning = true;
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null) {

		}
		www.Dispose ();
		// Once the request ends, with or without an error, and 3 more seconds pass, the key is set
		// to 0 so the next loadingScene call goes straight to the scene.
		yield return new WaitForSeconds(3f);
		PlayerPrefs.SetInt ("GoogleSignIn", 0);
		Googlewait.SetActive(false);
		isRunning = false;
	}


	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier + "&hl=en");
	}
	public void shareApp()
	{
		ShareIntent.shareApp ();
	}
	public void quiteApp()
	{
		Application.Quit ();
	}
	public void onShowLeaderBoardClick(){

		GoogleServiceCall.instance.ShowLeaderboardUI();

	}
	public void onShowAchivmentClick(){

		GoogleServiceCall.instance.ShowAchievementsUI ();
	
	}
	void OnDestroy()
	{
		// Stops any pending check or scene switch so they don't touch this destroyed menu.
		StopAllCoroutines ();
		Caching.CleanCache();
	}
}
