/*
 * Holds a touch-start gesture handler that tests for a single-finger touch.
 */
using UnityEngine;

public class ControlTouch : MonoBehaviour {

	void Start () {
	}

	void Update () {

	}
	
	public void On_TouchStart(Gesture gesture){
		if (gesture.touchCount == 1) {
		} 
	}

}
