using UnityEngine;

/// <summary>
/// Marker singleton for the pause dialog.
/// </summary>
public class DialogPause : Singleton<DialogPause>
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
