/*
 * Defines four button kinds, menu, replay, resume and next, as a nested enum.
 */
using UnityEngine;

public class UIManagers : MonoBehaviour {

	public enum TypeButton{
		ButtonMenu,
		ButtonReplay,
		ButtonResume,
		ButtonNext
	};

	void Start () {
	}
	
	void Update () {
	
	}
		
}
