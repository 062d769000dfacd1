/*
 * Moves its object up along y by speed units per second, scaled by frame time.
 */
using UnityEngine;

public class AntSpeedUp : MonoBehaviour {
	// Use this for initialization
	public float speed;
	void Start () {

	}

	void Update () {
		transform.position = new Vector3(transform.position.x,transform.position.y+speed*Time.deltaTime,transform.position.z);
	}
}
