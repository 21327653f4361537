/*
 * Clicking this object pauses the game through the GameControler found by name. OnPress scales the
 * object up to 2.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour 
{
	GameControler gameControler;
	public GameObject pauseDialog;
	Animator anim;

	void Start ()
	{
		gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
		anim = GetComponent<Animator>();
	}
	
	void Update () 
	{

	}

	void OnMouseDown()
	{
		gameControler.ButtonPause();
		// EasyTouch input stays off while paused; GameControler.ButtonResume turns it back on.
		EasyTouch.SetEnabled(false);
	}

	void OnPress()
	{
		transform.localScale = new Vector3(2,2,2);
	}

	void DelayPause()
	{
		gameControler.ButtonPause();	
	}
}
