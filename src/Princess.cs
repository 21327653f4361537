/*
 * Walks the princess along x, opposite to the sign of her scale. Once she reaches x 4.45 or less,
 * she stops and switches to the Idle animation.
 */
using UnityEngine;

/******************************************************
*
*		Princess se Move till limit X axis then still
*
************************************************************/

public class Princess : MonoBehaviour {

	public float speed;
	public static Princess instance;

	private Animator anim;

	void Start ()
	{
		instance = this;
		anim = GetComponent<Animator> ();
	}

	void Update ()
	{
		Love ();
	}

	void FixedUpdate ()
	{
		// Only the horizontal velocity is set, so gravity still acts, and a speed of 0 holds her
		// in place.
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (-transform.localScale.x * speed, GetComponent<Rigidbody2D> ().velocity.y);
	}

	public void Love ()
	{
		if (transform.position.x <= 4.45f) {
			speed = 0f;
			anim.SetTrigger ("Idle");
		}
	}
}
