/*
 * Runs the in-game pause. Start hides ads and enables the six spawner scripts. pause toggles
 * between stopped and running by checking Time.timeScale, and switches those scripts, the pause
 * text and the button sprite together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class UI : MonoBehaviour
{
	public antSpawner antspw;
	public GameObject pauseText;
	public Button btnPause;
	public rightToLeft right_Left;
	public rightToLeft1 right_Left1;
	public right_left_cross right_Left1_cross;
	public right_left_cross1 right_Left1_cross1;
	public AntSpawnBotton_up bottom_Up;
	void Start ()
	{
		AdsCotroller.HideAds ();
		antspw.enabled = true;
		right_Left.enabled = true;
		right_Left1.enabled = true;
		right_Left1_cross.enabled = true;
		right_Left1_cross1.enabled = true;
		bottom_Up.enabled = true;
		pauseText.SetActive (false);
	}

	void  Update ()
	{
		// Escape resumes as the pause button does: spawners, pause text, button sprite and time scale.
		if (Time.timeScale == 0 && Input.GetKey (KeyCode.Escape)) {
			pause ();
		}
	}
	public void replay()
	{
		// Time.timeScale carries across scene loads, so it is reset before reloading; otherwise
		// the new scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void gotoMainmenu()
	{
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
	public void pause()
	{
		
		// Disabling the spawners stops their Update, so no new Spawn coroutines start while a
		// timeScale of 0 stalls the pending ones.
		if (Time.timeScale != 0) {
			pauseText.SetActive (true);
			antspw.enabled = false;
			right_Left.enabled = false;
			right_Left1.enabled = false;
			right_Left1_cross.enabled = false;
			right_Left1_cross1.enabled = false;
			bottom_Up.enabled = false;
			btnPause.image.overrideSprite=Resources.Load<Sprite> ("sprites/play");
			AdsCotroller.ShowAds ();
			Time.timeScale = 0;
		} else {
			pauseText.SetActive (false);
			antspw.enabled = true;
			bottom_Up.enabled = true;
			right_Left.enabled = true;
			right_Left1.enabled = true;
			right_Left1_cross.enabled = true;
			right_Left1_cross1.enabled = true;
			btnPause.image.overrideSprite=Resources.Load<Sprite> ("sprites/pause");
			Time.timeScale = 1;

		}
	}
}
