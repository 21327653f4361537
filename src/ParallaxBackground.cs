/*
 * Scrolls the material's texture sideways at speed × elapsed game time, so the background appears
 * to move without end.
 */
using UnityEngine;

public class ParallaxBackground : MonoBehaviour 
{
	public float speed = 1f;

	void Start () 
	{
	
	}
	

	void Update ()
	{
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(speed * Time.time, 0);
	}
}
