/*
 * Holds a distance setting plus animator, player and transform references for player animation.
 */
using UnityEngine;

/*****
 * Animation Player Controller
 *
 * ****/
public class AnimationManager : MonoBehaviour{

	public float distance;
	Animator anim;
	PlayerControl player;
	Transform cacheTransform;
	void Awake(){
	}
}
