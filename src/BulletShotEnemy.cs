using UnityEngine;
using System.Collections;
using PathologicalGames;

public class BulletShotEnemy : MonoBehaviour {

	public GameObject explosion;

	public float speed=-5;

	/// <summary>
	/// This holds the most recently started bullet.
	/// </summary>
	public static BulletShotEnemy instance;

	// Use this for initialization
	void Start () 
	{
		instance=this;
		// This setting is global for layers 15 and 18.
		Physics2D.IgnoreLayerCollision(15, 18);
	}
	
	void OnExplode() 
	{                  
		// Create a quaternion with a random rotation in the z-axis
		Quaternion randomRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 360f));
		// Instantiate the explosion where the rocket is with the random rotation
		Instantiate(explosion, transform.position, randomRotation);
	}
	
	void Update()
	{
		// A delayed despawn to the "Items" pool is requested again on every frame.
		PoolManager.Pools["Items"].Despawn(gameObject.transform, 3.0f);
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		// Each collision spawns an explosion with a random z rotation. The bullet itself stays.
		OnExplode();
	}
	
	IEnumerator DelayDestroy(float time)
	{
		yield return new WaitForSeconds(time);
		PoolManager.Pools["Items"].Despawn(gameObject.transform);
	}
}
