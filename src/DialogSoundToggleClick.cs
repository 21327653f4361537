using UnityEngine;

public class DialogSoundToggleClick : MonoBehaviour {
	
	private UIToggle toggleSound;
	private bool isSoundOff ;
	
	// Use this for initialization
	void Start () {
		toggleSound = GetComponent<UIToggle>();
		toggleSound.value = MyUtils.getSound();
		isSoundOff = MyUtils.getSound();
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void MyClick()
	{
		// The toggle value is saved unchanged. Checked stores true.
		isSoundOff = toggleSound.value;
			MyUtils.setSound(isSoundOff);
		
	}
	
}
