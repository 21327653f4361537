/*
 * Moves a snake sideways, opposite to the sign of its scale, and turns it at HitCheck triggers. It
 * also settles contact with the player and with bullets. Stomping from above kills the snake and
 * bounces the player up, while side contact or touching its trigger hurts the player. Dying plays
 * the Dead animation, stops movement, disables every collider so no later hit counts, and destroys
 * the object two seconds later.
 */
using UnityEngine;

/***
 * 
 * behavious of snake
 * 
 * **/
public class SnakeScripts : MonoBehaviour {
	Animator anim;
	PlayerControl player;
	public float bouncePlayer;
	public float speedPlayer;
	public static SnakeScripts instance;
				
	void Start () {
		instance = this;
			// Physics objects on layer 14 stop colliding with each other.
			Physics2D.IgnoreLayerCollision (14, 14);
		anim = GetComponent<Animator> ();
	}
	void Update () {

	}

	void FixedUpdate(){
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (-transform.localScale.x * speedPlayer, GetComponent<Rigidbody2D> ().velocity.y);
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "HitCheck") {
			Flip();
		}

		if (coll.gameObject.tag == "Player") {
			PlayerControl.instancePlayer.HeathPlayer (0.1f);
		}

		if (coll.gameObject.tag == "Background") {
			GetComponent<Rigidbody2D> ().gravityScale = 1;
		}

		if (coll.gameObject.tag.Equals ("Bullet")) {
			anim.SetTrigger ("Dead");
			GetComponent<Rigidbody2D> ().gravityScale = 1;
			speedPlayer = 0;
			Invoke ("DelayDestroy", 2f);
			Collider2D[]col = GetComponents<Collider2D>();
			foreach(Collider2D c2 in col){
				c2.enabled = false;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D c){
		// For a stomp, the bottom of the player's collider must be above the snake's pivot.
		if (c.collider.bounds.min.y > transform.position.y && c.collider.tag == "Player") {
			anim.SetTrigger ("Dead");
			Invoke ("DelayDestroy", 2f);
			speedPlayer = 0;
			Collider2D[]col = GetComponents<Collider2D>();
			foreach(Collider2D c2 in col){
				c2.enabled = false;
			}
			// The player's velocity ends up straight up at bouncePlayer, with any horizontal
			// motion dropped.
			c.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(c.gameObject.GetComponent<Rigidbody2D>().velocity.x, 0);
			c.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,bouncePlayer);
		} 

		else if(c.collider.bounds.min.y < transform.position.y && c.collider.tag == "Player"){
			PlayerControl.instancePlayer.HeathPlayer(0.05f);
		}

		if (c.gameObject.tag == "Bullet") {
			anim.SetTrigger ("Dead");
			Invoke ("DelayDestroy", 2f);
			speedPlayer = 0;
			Collider2D[]col = GetComponents<Collider2D>();
			foreach(Collider2D c2 in col){
				c2.enabled = false;
			}
		}
	}
	public void DelayDestroy(){
		Destroy (gameObject);
	}

	public void Flip(){
		Vector3 localScale = transform.localScale;
		localScale.x *= -1;
		transform.localScale = localScale;
	}

}
