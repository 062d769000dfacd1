/*
 * Moves its object down by speed units per second and stops physical contact with other
 * "Ant"-tagged objects. It destroys itself once no camera renders it.
 */
using UnityEngine;

public class antMoving : MonoBehaviour {
	public float speed;

	void Awake()
	{
		

	}

	void Update () 
	{
		
		transform.position = new Vector3(transform.position.x,transform.position.y-speed*Time.deltaTime,transform.position.z);

	}

    private void OnCollisionEnter2D(Collision2D col)
    {
		if (col.gameObject.tag == "Ant") {
			Physics2D.IgnoreCollision (col.collider, col.otherCollider);
		}
    }

    void OnBecameInvisible () 
	{
		Destroy(gameObject);
	}
}
