using UnityEngine;

public class PlatformThrough : MonoBehaviour 
{
	Players player;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Player").GetComponent<Players>();
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// Layers 8 and 9 collide only while the player is grounded. The setting is global, so it
		// affects every object on those layers.
		if(!Players.isGrounded)
		{
			Physics2D.IgnoreLayerCollision(8,9,true);
		}
		if(Players.isGrounded)
		{
			Physics2D.IgnoreLayerCollision(8,9,false);
		}
	}
}
