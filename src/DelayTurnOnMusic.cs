using UnityEngine;

public class DelayTurnOnMusic : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GetComponent<AudioSource>().Stop();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Whenever the source is not playing, playback is scheduled 3 seconds later.
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().PlayDelayed(3);
		}
		if(GameControler.checkMusicPlayGame)
		{
			// This runs after the play check on each frame the flag is set.
			GetComponent<AudioSource>().Stop();
		}
	}
}
