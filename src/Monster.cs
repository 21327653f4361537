/*
 * Walks an enemy along the ground and turns it round when it touches a HitCheck or another
 * Monster. The sign of localScale.x holds its facing. FixedUpdate sets the horizontal velocity
 * from that sign and leaves the vertical velocity to physics, and Flip negates it.
 */
using UnityEngine;

public class Monster : MonoBehaviour 
{
	private Transform bottomCol;
	public float movementSpeed = 2f;

	void Awake ()
	{
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void FixedUpdate()
	{
		// With scale.x = 1 and speed 2 the body moves at -2 on x; after Flip it moves at +2.
		GetComponent<Rigidbody2D>().velocity = new Vector2(-transform.localScale.x * movementSpeed, GetComponent<Rigidbody2D>().velocity.y);
	}

	void UpdateMovementHandler()
	{		
		transform.position += -transform.right * movementSpeed * Time.deltaTime;
	}

	public void Flip()
	{
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	void OnCollisionEnter2D(Collision2D coll)
    {
		if(coll.gameObject.tag == "HitCheck")
		{
			Flip();
		}
		if(coll.gameObject.tag == "Monster")
		{
			Flip();
		}
	}

}
