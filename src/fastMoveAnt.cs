using UnityEngine;

/// <summary>
/// Falls at a fixed 3 units per second, but only while ant is null, either destroyed or never
/// assigned.
/// </summary>
public class fastMoveAnt : MonoBehaviour {

	// Use this for initialization
	public GameObject ant;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (ant == null) 
		{
			transform.position = new Vector3 (transform.position.x, transform.position.y - 3f * Time.deltaTime, transform.position.z);
		} 
		
	}
}
