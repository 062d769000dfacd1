/*
 * Spawns falling ants from this object's row. Update starts a Spawn coroutine every frame, and
 * together these count down a random delay, place a random prefab at an x between −2.1 and 2.1,
 * and pass on the last ant's speed plus 0.05. The bonusTime coroutine clears tagged objects and
 * spawns only prefabs 6 and 7 while its own clock reads 20 s or less. After that it adds extra
 * count and resets the clock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


public class antSpawner : MonoBehaviour {
	public GameObject[] ant;
	public GameObject bonusTimeText;
	public float Delaytimer;
	float timer;
	public Camera cam;
	float maxWidth;
	Renderer render;
	int indexNo=0;
	public GameObject overBonusTimeText;
	float Bonustimee;
	string BonusMinute;
	string BonusSecond;
	/// <summary>
	/// This is set to false at the start of every Update, so Update always starts Spawn.
	/// </summary>
	public static bool bounsTime;
	public GameObject antMove;
	bool speedUp;
	public static GameObject go;
	public antSpeed mf;

	float speed;
	int count=1;
	float mul=1;
	float speed1 = 0;
	void Start () 
	{
		Delaytimer = UnityEngine.Random.Range (2f,3f);
		count = 1;
		// mf must be assigned before Start, or this read throws.
		speed = mf.speed;
		overBonusTimeText.SetActive (false);
		timer = Delaytimer;
		bonusTimeText.SetActive (false);
	}
	void Update () 
	{
		
		bounsTime = false;
		if (mf != null) 
		{
			speed = mf.speed;
			speed = speed + 0.05f;
			speed1 = speed;
		} 
		else 
		{
			speed = speed1;
		}

		if (!bounsTime) 
		{
			StartCoroutine (Spawn());
		}
	}
	bool text;
	float overTime;
	string overSec;
	IEnumerator Spawn()
	{
		float startFrameTime = Time.deltaTime;
		yield return new WaitForSeconds (0.2f);
		// Each coroutine subtracts the frame time captured when it started. At a steady frame rate
		// the total drops by about one per second, 0.2 s late.
		Delaytimer = Delaytimer - startFrameTime;
		if (Delaytimer <= 0) 
		{
			Vector3 temppos =new Vector3 (UnityEngine.Random.Range(-2.1f,2.1f),transform.position.y,transform.position.z);
			indexNo=UnityEngine.Random.Range (0, ant.Length);
			go = Instantiate (ant [indexNo], temppos, transform.rotation) as GameObject;
			mf = go.GetComponent<antSpeed> ();
			if (speed > 2 && mf != null) 
			{
				mf.speed = speed;
			} 

			Delaytimer = UnityEngine.Random.Range (1f, 2.5f);
			yield return new WaitForSeconds (UnityEngine.Random.Range(0f,1f));
		}
	}
		
	IEnumerator bonusTime()
	{
		overTime += Time.deltaTime;
		// For example, an overTime of 21.4 gives "21", which takes the else branch; parsing turns
		// the text back into a whole number.
		overSec = Mathf.Floor(overTime % 60).ToString("00");
		if (int.Parse (overSec) <= 20) 
		{
			if (text != true) {
				bonusTimeText.SetActive (true);
				GameObject[] objEnemis = GameObject.FindGameObjectsWithTag("enemy");
				GameObject[] objMosca = GameObject.FindGameObjectsWithTag ("moscas");
				GameObject[] objAnt = GameObject.FindGameObjectsWithTag ("Ant");
				GameObject[] objdieAnt = GameObject.FindGameObjectsWithTag ("dieAnt");
				foreach (GameObject obj in objEnemis) {
					Destroy (obj);
				}
				foreach (GameObject obj in objMosca) {
					Destroy (obj);
				}
				foreach (GameObject obj in objAnt) {
					Destroy (obj);
				}
				foreach (GameObject obj in objdieAnt) {
					Destroy (obj);
				}
				text = true;	
			}
			yield return new WaitForSeconds (0.6f);
			bonusTimeText.SetActive (false);

			// The timer drops five times faster than normal. After a spawn it restarts from timer,
			// the first random delay set in Start.
			Delaytimer = Delaytimer - 5 * Time.deltaTime;
			if (Delaytimer <= 0) {
				float temppos = UnityEngine.Random.Range (-2.15f, 2f);
				Vector3 position = new Vector3 (temppos, transform.position.y, transform.position.z);
				// ant must hold at least eight prefabs for indices 6 and 7 to exist.
				int[] random = {6, 7};
				indexNo = random [UnityEngine.Random.Range (0, random.Length)];
				Instantiate (ant [indexNo], position, transform.rotation);
				Delaytimer = timer;
			}
		} else if (int.Parse (overSec) > 20) 
		{
			if (text == true) 
			{
				// This is an integer range with the top excluded, so a scoreValue of 10 adds 20 to
				// 29.
				count += UnityEngine.Random.Range (gameManager.scoreValue*2, gameManager.scoreValue*3);
				print (count);
				overBonusTimeText.SetActive (true);
				text = false;
			}
			GameObject[] objEnemis = GameObject.FindGameObjectsWithTag("enemy");
			GameObject[] objMosca = GameObject.FindGameObjectsWithTag ("moscas");
			GameObject[] objAnt = GameObject.FindGameObjectsWithTag ("Ant");
			GameObject[] objdieAnt = GameObject.FindGameObjectsWithTag ("dieAnt");
			foreach (GameObject obj in objEnemis) {
				Destroy (obj);
			}
			foreach (GameObject obj in objMosca) {
				Destroy (obj);
			}
			foreach (GameObject obj in objAnt) {
				Destroy (obj);
			}
			foreach (GameObject obj in objdieAnt) {
				Destroy (obj);
			}
			yield return new WaitForSeconds (0.6f);
			overBonusTimeText.SetActive (false);
			Bonustimee = 0;
			overTime = 0;
		}
	}
}
