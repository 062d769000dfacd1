using UnityEngine;

/// <summary>
/// Removes a spawner-group object once no child has a Rigidbody2D, that is when all of its insects
/// are gone.
/// </summary>
public class removeAntSpwanerLeftRight : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (GetComponentInChildren<Rigidbody2D>() == null)
        {
            Destroy(this.gameObject);
        }
    }
}
