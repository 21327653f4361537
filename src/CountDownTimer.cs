using UnityEngine;

public class CountDownTimer : MonoBehaviour {
	
	/// <summary>
	/// Static, so Awake starts it again at 4 in every scene.
	/// </summary>
	public static float myTimer = 4;
	
	private UILabel timer;

    // Use this for initialization
    void Awake () {
        myTimer = 4;
	}
	
	// Use this for initialization
	void Start () {
		timer = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if (timer == null)
		{
			return;
		}
		if(myTimer >0)
		{
			myTimer -= Time.deltaTime;
			// Flooring shows "3" at 3.7 left. The label reads 3, 2, 1, 0, then goes blank.
			int Min = Mathf.FloorToInt(myTimer);
			string seconds = string.Format("{0}", Min);
			timer.text = ""+seconds;
		}
		if(myTimer<=0)
		{
			timer.text = string.Empty;
		}
	}
}
