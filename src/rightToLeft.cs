/*
 * Spawns a random spwamobj prefab at this object's x and a random height between −2.8 and 4. The
 * first spawn comes after 8–10 s and later ones every 1–2.5 s, counted down by Spawn coroutines
 * started each frame. Each spawn takes the previous mover's speed plus 0.05 once that exceeds 2.
 */
using UnityEngine;
using System.Collections;

public class rightToLeft : MonoBehaviour {
	public GameObject[] spwamobj;
	float Delaytimer;
	float timer;
	public moveRight mr;
	float speed;
	float speed1;
	int indexNo;
	// Use this for initialization
	void Start () {

		Delaytimer = Random.Range (8f,10f);
		timer = Delaytimer;
		// mr may be unset here; speed then stays 0 until the first spawn, and prefabs keep their
		// own speed.
		if (mr != null) {
			speed = mr.speed;
		}
	}
	// Update is called once per frame
	void Update () {
		if (mr != null) 
		{
			speed = mr.speed;
			speed = speed + 0.05f;
			speed1 = speed;
		} 
		else 
		{
			speed = speed1;
		}


		StartCoroutine (Spawn());
	}

	IEnumerator Spawn()
	{
		float startFrameTime = Time.deltaTime;
		yield return new WaitForSeconds (0.2f);
		Delaytimer = Delaytimer - startFrameTime;
		if (Delaytimer <= 0) 
		{
			Vector3 temppos =new Vector3 (transform.position.x,Random.Range(4,-2.8f),transform.position.z);
				indexNo=Random.Range (0, spwamobj.Length);
			GameObject go = Instantiate (spwamobj [indexNo], temppos, transform.rotation) as GameObject;
			mr = go.GetComponent<moveRight> ();
			if (speed>2 && mr != null) {
				mr.speed = speed;
			} 
			
			
			Delaytimer = Random.Range (1f, 2.5f);
			yield return new WaitForSeconds (Random.Range(0f,1f));
		}
	}
}
