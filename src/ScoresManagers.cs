/*
 * A MonoBehaviour whose Start and Update callbacks are both empty.
 */
using UnityEngine;

public class ScoresManagers : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
