using UnityEngine;

/// <summary>
/// Circles ant while it exists, then falls at 3 units per second once the ant is gone.
/// </summary>
public class rotatinBee: MonoBehaviour {

    public GameObject ant;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(ant!=null){
            transform.RotateAround(ant.transform.position, new Vector3(0, 0, 0.1f), 100 * Time.deltaTime);
        }
        else if (ant == null)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 3 * Time.deltaTime, transform.position.z);
        }
        
    }
}
