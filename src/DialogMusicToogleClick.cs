/*
 * Binds a UI toggle to the stored music setting. Start loads the saved value into the toggle, and
 * ButtonMusicOnOff writes the toggle's current value back through MyUtils.setMusic. It also sets
 * GameControler.turnOffWin to the opposite of that value, so true clears the flag.
 */
using UnityEngine;

public class DialogMusicToogleClick : MonoBehaviour {
	
	private UIToggle toggleMusic;
	private bool isMusicOff;
	
	// Use this for initialization
	void Start () {
		toggleMusic = GetComponent<UIToggle>();
		toggleMusic.value = MyUtils.getMusic();
		isMusicOff = MyUtils.getMusic();
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void ButtonMusicOnOff()
	{
		isMusicOff = toggleMusic.value;
        if (isMusicOff)
        {
            GameControler.turnOffWin = false;
        }
        else if(!isMusicOff)
        {
            GameControler.turnOffWin = true;
        }

        MyUtils.setMusic(isMusicOff);
		Debug.Log("Music click"+isMusicOff);
	}
}
