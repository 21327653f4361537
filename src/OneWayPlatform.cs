/*
 * Lets players jump up through a platform. Its collider is off while Player or Player1 is below
 * its pivot, and it comes back 0.2 s after they are level with or above it.
 */
using UnityEngine;

public class OneWayPlatform : MonoBehaviour 
{
	GameObject player;
	GameObject player1;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Player");
		player1 = GameObject.Find("Player1");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame spent above queues another DelayCollider, while being below cancels all
		// pending ones. With both players present, one player below cancels the re-enable the
		// other scheduled in the same frame.
		if(player!=null)
		{
			if (player.transform.position.y < transform.position.y )
			{
				CancelInvoke("DelayCollider");
				gameObject.GetComponent<Collider2D>().enabled = false;
			}
			else
			{
				Invoke("DelayCollider", 0.2f);
			}
		}
		if(player1!=null)
		{
			if (player1.transform.position.y < transform.position.y )
			{
				CancelInvoke("DelayCollider");
				gameObject.GetComponent<Collider2D>().enabled = false;
			}
			else
			{
				Invoke("DelayCollider", 0.2f);
			}
		}
	}
	
	void DelayCollider()
	{
		gameObject.GetComponent<Collider2D>().enabled = true;
	}
}
