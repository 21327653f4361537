/*
 * Switches this object's Animator on only while the player is closer than distance, and checks
 * this on every physics step.
 */
using UnityEngine;

public class AnimatorHandle : MonoBehaviour {

	Animator anim;
	public float distance;

	void Start () {
		anim = GetComponent<Animator>();
	}

	void FixedUpdate(){
		HandleAnimator ();
	}

	void HandleAnimator(){
		if (Vector3.Distance (PlayerControl.instancePlayer.transform.position, transform.position) < distance) {
			anim.enabled = true;
		} else {
			anim.enabled = false;
		}
	}
}
