/*
 * Drives an obstacle relative to the Player object found at Start. Each frame a fallingBehind
 * obstacle waits for the player to pass it and then turns dynamic through StoneFalling. Any other
 * obstacle gets a horizontal velocity whose speed DistancePlayer sets from the player's distance.
 * Touching a player damages them and briefly turns the circle collider into a trigger.
 */
using UnityEngine;

public class MovingObstacles : MonoBehaviour 
{
	public float movementSpeed;
	Animator anim;
	PlayerControl player;
	public bool isFalling;
	public AudioClip stoneFalling;
	public bool fallingBehind;
	bool check = true;
	public float delayFalling;

	void Start ()
	{
		player = GameObject.Find("Player").GetComponent<PlayerControl>();
		anim = GetComponent<Animator>();
		anim.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateMovementHandler();
		DistancePlayer();
	}
	
	void UpdateMovementHandler()
	{
		if(fallingBehind)
		{
			// While the player is past it and within 30 units, this runs every frame, so a new
			// StoneFalling call is queued each frame.
			if(player.transform.position.x >transform.position.x && Vector3.Distance(player.transform.position, gameObject.transform.position)<30 )
			{
				Invoke("StoneFalling",delayFalling);
			}
		}
		else
		{
			// Uses the same sign rule as Monster: velocity x = -scale.x × movementSpeed, with y
			// left to physics.
			GetComponent<Rigidbody2D>().velocity = new Vector2(-transform.localScale.x * movementSpeed, GetComponent<Rigidbody2D>().velocity.y);
		}
	}

	void StoneFalling ()
	{
		GetComponent<Rigidbody2D>().isKinematic = false;

		Vector3 theScale = transform.localScale;
		// Sets the facing to scale.x = -1 whatever it was before, rather than toggling it.
		theScale.x = -1;
		transform.localScale = theScale;
	}

	void DelayDestroy()
	{
		Destroy(gameObject);
	}

	void DistancePlayer()
	{
		if(!isFalling)
		{
			// A rolling obstacle within 20 units plays its animation and moves at speed 8. Farther
			// away it stops and its animator is off.
			if(Vector3.Distance(player.transform.position,gameObject.transform.position) < 20)
			{
				anim.enabled = true;
				movementSpeed = 8;
			}
			else
			{
				anim.enabled = false;
				movementSpeed = 0;

			}
			// Once the player is to its right, a destroy is queued two seconds later, and another
			// is queued on every frame after that.
			if(transform.position.x < player.transform.position.x)
			{
				Invoke("DelayDestroy",2.0f);
			}
		}
		if(isFalling)
		{
			// A falling obstacle gets gravity scale 5 and speed -8 once the player is more than 5
			// units to its right. The velocity line in UpdateMovementHandler then points the
			// opposite way.
			if(player.transform.position.x - transform.position.x >5)
			{
				GetComponent<Rigidbody2D>().gravityScale = 5.0f;
				movementSpeed = -8;
			}
		}
			
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Player1" || coll.gameObject.tag =="Player")
		{
			movementSpeed = 0;
			// Turning the collider into a trigger lets the player pass through, and EnableCollider
			// makes it solid again after 0.5 s.
			GetComponent<CircleCollider2D>().isTrigger = true;
			PlayerControl.instancePlayer.HeathPlayer(0.3f);
			Invoke("EnableCollider",0.5f);
		}
	}
	void EnableCollider()
	{
		GetComponent<CircleCollider2D>().isTrigger = false;
	}
	void OnCollisionExit2D(Collision2D collision)
	{

		if(collision.gameObject.tag == "Player")
		{
			GetComponent<CircleCollider2D>().isTrigger = false;
		}

	}

	void DelayStatic()
	{
		player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		
	}

	void DelayLevelFailed()
	{
		DelegateManager.CallDialog(false);
	}
}
