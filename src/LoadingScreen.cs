/*
 * ButtonNextLevel loads the Level02 scene asynchronously, and the coroutine waits on the
 * AsyncOperation; its log line is written before loading begins.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour 
{

	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}

	public void ButtonNextLevel()
	{
		StartCoroutine(DisplayLoading("Level02"));
	}

	IEnumerator DisplayLoading(string Level)
	{
		Debug.Log("Loading complete");
		AsyncOperation asyn = Application.LoadLevelAsync(Level);
		yield return asyn;
	}
}
