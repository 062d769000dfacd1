/*
 * Spawns a random spwamobj prefab at this object's x and a random y from -2.8 to 4, first after 5
 * to 7 seconds, then every 1 to 2.5 seconds. Each frame, Update starts a Spawn that waits 0.2
 * seconds and then subtracts its start frame's deltaTime from the shared Delaytimer.
 */
using UnityEngine;
using System.Collections;

public class right_left_cross : MonoBehaviour {

    public GameObject[] spwamobj;
    private float Delaytimer;
    private float timer;
    public moveRight mr;
    private float speed;
    private float speed1;
    private int indexNo;

    // Use this for initialization
    void Start () {
        Delaytimer = Random.Range(5f, 7f);
        timer = Delaytimer;
        if (mr != null)
        {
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
        StartCoroutine(Spawn());

    }
    IEnumerator Spawn()
    {
        float startFrameTime = Time.deltaTime;

        yield return new WaitForSeconds(0.2f);
        Delaytimer -= startFrameTime;
        if (Delaytimer <= 0)
        {
            Vector3 position = new Vector3(transform.position.x, Random.Range(4f, -2.8f), transform.position.z);
            indexNo = Random.Range(0, spwamobj.Length);
            GameObject go = Instantiate(spwamobj[indexNo], position, transform.rotation) as GameObject;
            mr = go.GetComponent<moveRight>();

            // Example: if the last spawn moved at speed 2, Update makes speed 2.05 and this spawn
            // gets it, so the next gets 2.10; at 1.5 the sum 1.55 is not above 2, so the prefabs
            // keep their own speed.
            if (speed > 2 && mr!=null)
            {
                mr.speed = speed;
            }
            Delaytimer = Random.Range(1f, 2.5f);
            yield return new WaitForSeconds(Random.Range(0, 1f));
        }

    }
}
