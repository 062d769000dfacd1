/*
 * Keeps the session's lives in the static health, set to 3 in Start and read by gameManager each
 * frame. Any object that collides with this collider is destroyed and plays a sound; only the
 * bare, Left and Right Ant1 to Ant3 tags cost a life, and none do while antSpawner.bounsTime is
 * set.
 */
using UnityEngine;

public class lowerScreenCollder : MonoBehaviour {
    public static int health;
    private AudioSource audioSource;
    public AudioClip grndClip;
    // Use this for initialization
    void Start () {
        health = 3;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Sound", 1) != 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Ant1" ||  col.gameObject.tag == "Ant2" || col.gameObject.tag == "Ant3"
            || col.gameObject.tag == "Ant1Left" || col.gameObject.tag == "Ant2Left" || col.gameObject.tag == "Ant3Left"
            || col.gameObject.tag == "Ant1Right" || col.gameObject.tag == "Ant2Right" || col.gameObject.tag == "Ant3Right")
        {
            if (!antSpawner.bounsTime)
            {
                health--;
            }

        }
        audioSource.PlayOneShot(grndClip, 1);
        Destroy(col.gameObject);
    }
}
