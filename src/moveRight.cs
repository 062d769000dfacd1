using UnityEngine;

/// <summary>
/// Moves toward target at speed units per second.
/// </summary>
public class moveRight : MonoBehaviour {
    public Transform target;
    public float speed;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        float step = speed * Time.deltaTime; // calculate distance to move
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        // Scheduled again every frame; each call sets an 18 s removal for this object.
        Destroy(this.gameObject, 18); // destroy obj after 18 sec
    }
}
