/*
 * Collects a coin when a collider tagged Player or Player1 enters its trigger. It raises
 * GameControler's shared coin count, passes the new total to DelegateManager, plays the item sound
 * if an AudioManager exists, then destroys the coin and spawns a pooled explosion where it was.
 */
using UnityEngine;
using PathologicalGames;

public class CoinManagers : MonoBehaviour 
{
	UILabel coinsLabel;
	UILabel ScoresLabel;
	public GameObject explosions;

	void Start ()
	{
		coinsLabel = GameObject.Find("CoinsLabel").GetComponent<UILabel>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player" || other.tag == "Player1")
		{
			GameControler.Instance.coinsItem ++;
			DelegateManager.CollectCoins(GameControler.Instance.coinsItem);
			if(AudioManager.instance != null)
			{
				AudioManager.instance.SoundItems.play();
			}
			Destroy(this.gameObject);
			PoolManager.Pools["Items"].Spawn(explosions.transform, transform.position, Quaternion.identity);
		}
	}
}
