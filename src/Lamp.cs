/*
 * Picks up a lamp on contact with the player. It raises the static count, reports it through
 * DelegateManager, plays a sound, spawns a pooled effect and hides the lamp.
 */
using UnityEngine;

public class Lamp : MonoBehaviour 
{
	public GameObject lampEffect;
	public static int lamp;

	void Start ()
	{
		// lamp is static and shared by every Lamp, so the Start of each instance resets the total
		// to zero.
		lamp = 0;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			lamp ++;
			DelegateManager.CollectLam(lamp);
			
			if(AudioManager.instance != null)
			{
				AudioManager.instance.SoundItems.play();
			}
			PathologicalGames.PoolManager.Pools["Items"].Spawn(lampEffect.transform, transform.position, Quaternion.identity);
		
			gameObject.SetActive(false);
		}
	}
}
