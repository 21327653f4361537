/*
 * Breaks a box into flying pieces when a player hits it from below or a bullet hits it.
 * OnCollisionEnter2D starts DoSpawn, plays the effect and turns off the box collider. DoSpawn
 * swaps in hitSprite and gives gravity and a push to four piece bodies and an optional item. It
 * then uses Invoke to run DelayTrigger after 1.5 s and Destroyer after 3 s. Every piece field is
 * read through GetComponent with no null check, so each needs a Rigidbody2D and a Collider2D.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BreakBoxOld : MonoBehaviour 
{
	bool hasSpawned ;

	public GameObject spawnGameObject;
	public GameObject spawnGameObject1;
	public GameObject spawnGameObject2;
	public GameObject spawnGameObject3;
	public GameObject itemGameObject;
  	protected SpriteRenderer spriteRenderer;
	public Sprite hitSprite;

	public Vector3 spawnForce;
	public Vector3 spawnForce1;
	public Vector3 spawnForce2;
	public Vector3 spawnForce3;
	public Vector3 spawnForce4;

	UILabel ScoresLabel;

	bool isActive = true;

	public float spawnActivateTime = 0.5f;

	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		ScoresLabel = GameObject.Find("ScoresLabel").GetComponent<UILabel>();
	}

	void Update()
	{

	}

	void OnCollisionEnter2D(Collision2D c) 
	{
		if(isActive)
		{
			// A hit only counts from below: the top edge of the player's collider must be more
			// than half a unit under this box's pivot. For example, a box at y = 3 needs the
			// player's bounds.max.y below 2.5.
			if (c.collider.bounds.max.y < this.transform.position.y - 0.5f && c.collider.tag == "Player")
			{
				Debug.Log("Hit");
				StartCoroutine(DoSpawn());

				SpecialEffect.Instance.DoubleEffect(transform.position);

				// With the box collider off, no further collisions reach this box, so neither
				// branch can start a second spawn.
				this.GetComponent<Collider2D>().enabled=false;
			}
		}
		
		// A bullet breaks the box from any side, and the bullet is destroyed too.
		if(c.gameObject.tag=="Bullet")
		{
			Destroy(c.gameObject);
			StartCoroutine(DoSpawn());
			SpecialEffect.Instance.DoubleEffect(transform.position);
			this.GetComponent<Collider2D>().enabled=false;
		}
	}
	
	void DelayDestroy()
	{
	}
	
	IEnumerator DoSpawn()
	{
		spriteRenderer.sprite = hitSprite;

		// Invoke finds these methods by name, so renaming DelayTrigger or Destroyer quietly stops
		// the timers.
		Invoke("DelayTrigger",1.5f);
		Invoke("Destroyer",3f);

		spawnGameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
		spawnGameObject.GetComponent<Rigidbody2D>().AddForce(spawnForce);

		spawnGameObject1.GetComponent<Rigidbody2D>().gravityScale = 1f;
		spawnGameObject1.GetComponent<Rigidbody2D>().AddForce(spawnForce1);

		spawnGameObject2.GetComponent<Rigidbody2D>().gravityScale = 1f;
		spawnGameObject2.GetComponent<Rigidbody2D>().AddForce(spawnForce2);

		spawnGameObject3.GetComponent<Rigidbody2D>().gravityScale = 1f;
		spawnGameObject3.GetComponent<Rigidbody2D>().AddForce(spawnForce3);

		if(itemGameObject!=null)
		{
			itemGameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
			itemGameObject.GetComponent<Rigidbody2D>().AddForce(spawnForce4);
		}

		yield return new WaitForSeconds (spawnActivateTime); 
	}

	/// <summary>
	/// Runs 1.5 s after the hit. Clearing isTrigger makes the pieces and the item solid colliders
	/// from then on.
	/// </summary>
	void DelayTrigger()
	{
		spawnGameObject.GetComponent<Collider2D>().isTrigger = false;
		spawnGameObject1.GetComponent<Collider2D>().isTrigger = false;
		spawnGameObject2.GetComponent<Collider2D>().isTrigger = false;
		spawnGameObject3.GetComponent<Collider2D>().isTrigger = false;

		if(itemGameObject!=null)
		{
			itemGameObject.GetComponent<Collider2D>().isTrigger = false;
		}
	}

	void DelayAnim ()
	{
	}

	/// <summary>
	/// Runs 3 s after the hit and removes only the four pieces; the item object stays in the scene.
	/// </summary>
	void Destroyer()
	{
		Destroy(spawnGameObject.gameObject);
		Destroy(spawnGameObject1.gameObject);
		Destroy(spawnGameObject2.gameObject);
		Destroy(spawnGameObject3.gameObject);
	}

	void DelayAnimBrick ()
	{
	}

	void DelayMoveItems ()
	{
	}
}
