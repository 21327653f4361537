/*
 * Moves a platform along its local up axis at direct × speed units per second. It stops for good
 * when it touches or enters a HitCheck, because speed is set to zero and nothing raises it again.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour 
{
	
	public float direct;
	public float speed;
	float time;

	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{

	}

	void FixedUpdate ()
	{
		transform.position += transform.up * direct * speed * Time.deltaTime;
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
			speed = 0;
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag == "HitCheck")
		{
			speed = 0;
		}
	}

}
