/*
 * Drives the witch boss each frame. It pushes the boss's rigidbody toward the player's last known
 * position with a force that grows with distance. While the boss is above the player it fires a
 * bullet on a timer and spawns a snake with each shot. DelayBoss sets speed to 2 five seconds
 * after Start. Once BossControler reports the boss dead, the boss is pinned to the saved death
 * position instead.
 */
using UnityEngine;

/*
 * Artificial Intelligent manage behavious of BOSS 
 * Boss will fly and indentify position of DIANA for attack
 * */
public class AIBoss : MonoBehaviour {

	Vector2 player, dirPlayer;
	float xBoss, yBoss;
	public float speed;
	public LayerMask layerMask;
	Animator anim;
	public GameObject posShoot;
	public Rigidbody2D bullet;
	public float rateShoot;
	float currentShoot;

	public GameObject players;
	public static AIBoss instance;
	public GameObject snake;
	public GameObject snakes;//SpawnSnake

	void Start () {
		anim = GetComponent<Animator> ();
		instance = this;
		Invoke ("DelayBoss", 5f);
	}

	void Update () {
		if (GetComponent<BossControler> ().isDead) {
			transform.position = GetComponent<BossControler>().savePosDead;
			return;
		}

		if (players.activeSelf) {
			// While the player object is inactive, player keeps its last value, so the boss goes
			// on chasing the old position.
			player = GameObject.Find ("Player").transform.position;
		}
		//direction
		xBoss = player.x - transform.position.x;
		yBoss = player.y - transform.position.y;
		dirPlayer = new Vector2 (xBoss, yBoss);

		// The force is proportional to the offset: a player 3 units to the left gives dirPlayer
		// (-3,0), which at speed 2 becomes a force of (-6,0).
		GetComponent<Rigidbody2D>().AddForce (dirPlayer * speed);

		ShotBullet ();
	}

	void DelayBoss(){
		speed = 2f;
		anim.SetBool ("Fly", true);
	}


	public void ShotBullet(){
		currentShoot += Time.deltaTime;
		// Shooting stops once the body is kinematic, which BossControler sets when the boss dies.
		if (currentShoot >= rateShoot && GetComponent<Rigidbody2D>().isKinematic == false) {
			if (player.y < transform.position.y) {
				Rigidbody2D instantiateBullet;
				instantiateBullet = Instantiate (bullet, posShoot.transform.position, Quaternion.identity) as Rigidbody2D;
				anim.SetTrigger ("Attack");
				// The bullet travels along the boss-to-player direction at 15 units per second.
				instantiateBullet.velocity = dirPlayer.normalized * 15;
				currentShoot = 0f;
				AudioManager.instance.SoundWitch.play();
				SpawnSnake ();
			}
		}
	}

	void SpawnSnake(){
		
			if(snake != null)
			{
					GameObject spawnSnake = Instantiate(snake, transform.position, Quaternion.identity)as GameObject;
					spawnSnake.transform.parent = snakes.transform;
					if(player.x < transform.position.x)
					{
						// SnakeScripts moves along -localScale.x, so a scale of 1 walks left,
						// toward a player on the left.
						spawnSnake.transform.localScale = new Vector3(1,1,1);
					}else{
						spawnSnake.transform.localScale = new Vector3(-1,1,1);
					}
				}

	}

}
