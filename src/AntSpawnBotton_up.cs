/*
 * Spawns a random prefab from ant at a random x between −2.1 and 2.1 on this object's row. The
 * first spawn comes after 3–3.5 s and later ones every 1–2.5 s. Each frame, Update takes the
 * latest spawned AntSpeedUp's speed plus 0.05 and starts a Spawn coroutine, which passes that
 * speed on to the next ant.
 */
using UnityEngine;
using System.Collections;

public class AntSpawnBotton_up : MonoBehaviour {
	public float Delaytimer;
	float timer;
	public GameObject[] ant;
	int indexNo;
	GameObject go;
	/// <summary>
	/// The last spawned mover. It must be set before Start, which reads its speed.
	/// </summary>
	public AntSpeedUp mf;

	float speed;
	// Use this for initialization
	void Start () {

		Delaytimer = Random.Range (3f, 3.5f);
		timer = Delaytimer;
		speed = mf.speed;
	}
	float speed1 = 0;
	void Update () 
	{
		if (mf != null) 
		{
			speed = mf.speed;
			speed = speed + 0.05f;
			speed1 = speed;
		} else {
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
			Vector3 temppos =new Vector3 (Random.Range(-2.1f,2.1f),transform.position.y,transform.position.z);
			indexNo=Random.Range (0, ant.Length);
			go = Instantiate (ant [indexNo], temppos, transform.rotation) as GameObject;
			mf = go.GetComponent<AntSpeedUp> ();
			// For example, a last ant at 2.5 gives the next one 2.55; at 2 or below, the prefab
			// keeps its own speed.
			if (speed > 2 && mf != null) 
			{
				mf.speed = speed;
			} 


			Delaytimer = Random.Range (1f, 2.5f);
			yield return new WaitForSeconds (Random.Range(0f,1f));
		}
	}
}
