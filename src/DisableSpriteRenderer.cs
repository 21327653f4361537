/*
 * Hides this object's sprite on Start while the object itself stays active.
 */
using UnityEngine;

public class DisableSpriteRenderer : MonoBehaviour {
	
	private SpriteRenderer spriteRender;
	
	// Use this for initialization
	void Start () {
		spriteRender = GetComponent<SpriteRenderer>();
		spriteRender.enabled = false;
	}
}
