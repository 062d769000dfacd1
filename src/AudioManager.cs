/*
 * Caps the frame rate at 60 and keeps this object's AudioSource enabled only while the saved
 * "Sound" setting is nonzero (default 1). It re-reads the setting every frame.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	private void Awake() 
	{
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount = 0;
		if (PlayerPrefs.GetInt ("Sound",1) != 0) {
			GetComponent<AudioSource> ().enabled = true;
		} else {
			GetComponent<AudioSource> ().enabled = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (PlayerPrefs.GetInt ("Sound",1) != 0) {
			GetComponent<AudioSource> ().enabled = true;
		} else {
			GetComponent<AudioSource> ().enabled = false;
		}
	}
}
