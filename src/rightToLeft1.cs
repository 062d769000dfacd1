using UnityEngine;
using System.Collections;

/// <summary>
/// Same as rightToLeft, except that the first spawn comes sooner, after 6 to 8 s.
/// </summary>
public class rightToLeft1 : MonoBehaviour {
	public GameObject[] spwamobj;
	float Delaytimer;
	float timer;
	public moveRight mr;
	float speed;
	float speed1;
	int indexNo;
	// Use this for initialization
	void Start () {

		Delaytimer = Random.Range (6f,8f);
		timer = Delaytimer;
		if (mr != null) {
			speed = mr.speed;
		}
	}
	// Update is called once per frame
	void Update () {
		// The next object's speed is the last moveRight speed plus 0.05. If that object is
		// destroyed, the last computed value is reused.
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

		// Started every frame. Each instance waits 0.2 s and then subtracts its first frame's deltaTime
		// from the timer.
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
			// The carried speed only replaces the prefab's speed once it is above 2.
			if (speed>2 && mr != null) {
				mr.speed = speed;
			} 
			
			
			Delaytimer = Random.Range (1f, 2.5f);
			yield return new WaitForSeconds (Random.Range(0f,1f));
		}
	}
}
