/*
 * Moves its object down by speed units per second and stops physical contact with any other object
 * tagged "Ant" after they first collide.
 */
using UnityEngine;

public class antSpeed : MonoBehaviour {
	// Use this for initialization
	public float speed;
	void Start () {

	}

	void Update () {
		transform.position = new Vector3(transform.position.x,transform.position.y-speed*Time.deltaTime,transform.position.z);
	}


	private void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "Ant") {
			Physics2D.IgnoreCollision (col.collider, col.otherCollider);
		}
	}
}
