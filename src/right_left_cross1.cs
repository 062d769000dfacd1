/*
 * Spawns a random spwamobj prefab at this object's x and a random y from -2.8 to 4, first after 6
 * to 8 seconds, then every 1 to 2.5 seconds. Each frame, Update starts a Spawn that waits 0.2
 * seconds, then takes its start frame's deltaTime off the shared Delaytimer.
 */
using UnityEngine;
using System.Collections;

public class right_left_cross1 : MonoBehaviour {

    public GameObject[] spwamobj;
    private float Delaytimer;
    private float timer;
    public moveRight mr;
    private float speed;
    private float speed1;
    private int indexNo;

    // Use this for initialization
    void Start () {
        Delaytimer = Random.Range(6f, 8f);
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
            // Once the last spawned object is destroyed, mr compares equal to null, and speed
            // falls back to the value saved in speed1 while it still existed.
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

            // Example: a last spawn at speed 2.3 gives 2.35, which is passed on; below a sum of 2
            // the prefab's own speed is kept, so the speeds only ramp up once they are above 2.
            if (speed > 2 && mr!=null)
            {
                mr.speed = speed;
            }
            Delaytimer = Random.Range(1f, 2.5f);
            yield return new WaitForSeconds(Random.Range(0, 1f));
        }

    }

}
