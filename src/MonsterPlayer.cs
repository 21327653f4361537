/*
 * Moves an enemy the same way as Monster, reversing when it touches a HitCheck. It raises the
 * failed-level dialog when the player stands on its BottomCollider point. Awake finds
 * GameControler, the BottomCollider child and Player by name.
 */
using UnityEngine;

public class MonsterPlayer : MonoBehaviour {

	public float moveSpeed = 2f;
	private Transform bottomCol;
	GameControler gameControler;
	Players mPlayer;

	// Use this for initialization
	void Awake () 
	{
		gameControler = GameObject.Find ("GameControler").GetComponent<GameControler>();
		bottomCol = transform.Find("BottomCollider").transform;
		mPlayer = GameObject.Find("Player").GetComponent<Players>();
	}

	// Use this for initialization
	void Start () 
	{

	}

	void FixedUpdate()
	{
		// Only Bottom-layer colliders at the BottomCollider point are tested. The first one tagged
		// Player calls CallDialog(false) and ends the loop, so there is at most one call per
		// physics step.
		Collider2D[] hits = Physics2D.OverlapPointAll(bottomCol.position, 1 << LayerMask.NameToLayer("Bottom"));

		foreach(Collider2D c in hits) 
		{
			if (c.tag == "Player")
			{
				DelegateManager.CallDialog(false);
				break;
			}
		}

		// The velocity is -scale.x × moveSpeed; after Flip the enemy moves the other way at the
		// same speed.
		GetComponent<Rigidbody2D>().velocity = new Vector2(-transform.localScale.x * moveSpeed, GetComponent<Rigidbody2D>().velocity.y);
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
	}
}
