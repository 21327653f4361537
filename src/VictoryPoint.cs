using UnityEngine;

/*
 * This script used for doing when player achives the princess
 * player achive: - Sound firework: play
 *                - Dialog win:    active
 * 
 * */
public class VictoryPoint : MonoBehaviour {

	public GameObject firework;

	void Start () {
		
	}
		
	//when player hit point victory
	public virtual void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Player") {

			// Victory needs all 3 lamps; with fewer, only a toast is shown.
			if(Lamp.lamp < 3){
				Toast.Instance.ShowText("You should collect all 3 Lamps to victory", 2f);
				return;
			}else{

				if(firework != null)
					firework.SetActive (true);
				if(AudioManager.instance != null)
				AudioManager.instance.SoundFireWork.play();
				// The firework sound plays at 0, 1 and 2 s.
				Invoke ("DelaySound", 1.0f);
				Invoke ("DelaySound", 2f);

				Singleton<GameManagers>.Instance.ButtonControl (false, 0f);
				// The win dialog is sent after the 2 s firework sequence.
				Invoke ("DelayWin", 2f);
			}
		}

	}

	void DelaySound(){
		if(AudioManager.instance != null)
		AudioManager.instance.SoundFireWork.play();
	}

	void DelayWin(){
		DelegateManager.CallDialog (true); // Send Delegate
	}

}
