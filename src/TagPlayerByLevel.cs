/*
 * Static helpers that give a fixed player tag and the level number, which is the build index minus
 * 4, so index 5 is level 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TagPlayerByLevel : MonoBehaviour {

	public static string GetTagPlayer(){
		string player = "Player";
		return player;
	}

	public static int LevelCurrent(){
		int k = SceneManager.GetActiveScene().buildIndex - 4;
		return k;
	}

}
