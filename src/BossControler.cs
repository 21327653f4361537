/*
 * Handles the witch boss's health, facing and death sequence. Each Bullet trigger flashes the hit
 * material for 0.2 seconds and takes 0.02 from the shared boss bar, so a full bar of 1 empties
 * after about fifty hits. On death it sets isDead and savePosDead, which AIBoss reads to freeze
 * the boss, makes the body kinematic and disables its colliders. Two timed steps follow: at 2
 * seconds DelayDie shows the end screen. At 7 seconds DelayDie1 either hides the boss and player
 * and opens the ending dialog, or plays win music and stages the princess scene, depending on
 * bossType.
 */
using UnityEngine;
using System.Collections.Generic;
/**************
 * This script reregions : 
 * 
 * Boss1 and Boss2 = Boss Witch
 * For flipscale
 * *********************/

public class BossControler : MonoBehaviour {
	public enum BossType{
		Boss1,
		Boss2
	}

	AudioClip clipWin;
	public BossType bossType;
	public float HP = 2f;

	PlayerControl player;
	SpriteRenderer sprite;
	public Material mat, deauflt;
	bool checkScale = true;
	Animator anim;
	public GameObject theend;
	public GameObject introEnd;
	public GameObject princess;
	public List<GameObject> listObjDisable;
	public List<GameObject> listObjEnable;
	public bool isDead;
	public Vector3 savePosDead;
	void Start () {
		player = GameObject.Find ("Player").GetComponent<PlayerControl>();
		sprite = GetComponent<SpriteRenderer> ();
		anim = GetComponent<Animator>();
		foreach (GameObject g in listObjDisable) {
			g.SetActive (false);
		}
	}

	void Update () {
		if(checkScale){
			FlipPlayer ();
		}
	}

	//scale Boss
	public void Flip(){
		Vector3 localScale = transform.localScale;
		localScale.x *= -1;
		transform.localScale = localScale;
	}
	void HitMat(){
		sprite.material = deauflt;
	}

	void FlipPlayer(){
		if (player.transform.position.x < transform.position.x) {
			// The boss faces the player at a fixed 0.8 scale, and when both share the same x the
			// scale is left unchanged.
			transform.localScale = new Vector2 (0.8f, 0.8f);
		}
		if (player.transform.position.x > transform.position.x) {
			transform.localScale = new Vector2 (-0.8f, 0.8f);
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag.Equals ("Bullet")) {
			AudioManager.instance.SoundMonsterHurt1.play();
			sprite.material = mat;
			Invoke ("HitMat", 0.2f);
			// HP goes down as well, but death is decided by the progress bar value, not by HP.
			HP--;
			ProgressBarBoss.valueProcess -= 0.02f;
			if (ProgressBarBoss.valueProcess <= 0) {
				isDead = true;
				savePosDead = transform.position;
				Singleton<GameManagers>.Instance.SetLevelLast ();
				anim.SetTrigger ("Die");
				// A kinematic body also stops AIBoss from shooting, because ShotBullet checks
				// isKinematic.
				GetComponent<Rigidbody2D> ().isKinematic = true;
				Invoke ("DelayDie", 2f);
				Invoke ("DelayDie1", 7f);
				DisableCollider ();
				checkScale = false;
			}
		}
	}

	void DestroyBoss(){
		gameObject.SetActive (false);
		AIBoss.instance.snakes.gameObject.SetActive (false);
	}

	void DelayDie(){
		switch (bossType) {
		case BossType.Boss1:
			HandleBossDie ();
			break;
		case BossType.Boss2:
			// Boss2 hides the boss and the snake container before showing the end screen.
			DestroyBoss ();
			HandleBossDie ();
			break;
		}
	}

	void HandleBossDie(){
		theend.SetActive (true);
		Singleton<GameManagers>.Instance.ButtonControl (false, 0f);//not pause manager
		if (TimerClock.clock != null) {
			TimerClock.clock.myTimer = 0;
		}
		GameControler.offButton = false;
	}

	void DelayDie1(){
		switch (bossType) {
		case BossType.Boss1:
			gameObject.SetActive (false);
			player.gameObject.SetActive (false);
			Invoke ("DelayEnd", 3f);
			break;
		case BossType.Boss2:
			clipWin = (AudioClip)Resources.Load ("WinMusic");
			AudioManager.instance.bgMusic.clip = clipWin;
			AudioManager.instance.bgMusic.Play();
			theend.SetActive (false);
			// Places the player, camera and princess at fixed coordinates for the ending, with
			// CameraFollow.bolPos cleared before the camera is moved here.
			player.transform.position = new Vector3 (3.6f, -3f, 0f);
			player.transform.localScale = new Vector3 (1f, 1f, 1f);
			CameraFollow.instance.bolPos = false;
			CameraFollow.instance.transform.position = new Vector3 (3.93323f, -1.829744f, -10.0f);
			princess.SetActive (true);
			Invoke ("FireWorkActive", 8.0f);
			break;
		}
	}

	void DelayEnd(){
		introEnd.GetComponent<DialogManager> ().ShowDialog ();
	}

	void FireWorkActive(){
		introEnd.SetActive (true);
	}

	void DisableCollider(){
		Collider2D []col = GetComponents<Collider2D>();
		foreach(Collider2D c2 in col){
			c2.enabled = false;
		}
	}
}
