/*
 * Slides the object along its local right axis at direct × speed units per second, and turns off
 * collisions between layers 12 and 13.
 */
using UnityEngine;

public class MoveItems : MonoBehaviour {

	public float direct;
	public float speed;

	void Start () 
	{
		Physics2D.IgnoreLayerCollision(12, 13);
	}
	void Update () 
	{

	}

	void FixedUpdate ()
	{
		transform.position += transform.right * direct * speed * Time.deltaTime;
	}
}
