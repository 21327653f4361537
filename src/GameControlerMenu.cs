/*
 * Handles the main-menu buttons: play loads the Seasson scene behind a delayed loading dialog, and
 * the others open the leaderboard or the store and social links stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/*
 * This script control behavious of button in the main menu.
 * 
 * */

public class GameControlerMenu : Singleton<GameControlerMenu>{

	GooglePlayService GooglePlay;

	public static GameControlerMenu instance;
	public GameObject loadingDialog;
	void Awake(){
		instance = this;
	}

	void Start(){
	}

	public void ButtonPlayMenu(){
		LoadingDialog (loadingDialog, "Seasson");
	}

	public void LoadingDialog(GameObject loadingDialog, string NameLevel){

		StartCoroutine(Loading(loadingDialog,NameLevel));
	}

	/// <summary>
	/// Waits 0.3 seconds, shows the loading dialog, waits one more second, then starts the async
	/// load; WaitForSeconds uses scaled time, so a timeScale of zero stalls it.
	/// </summary>
	IEnumerator Loading(GameObject loading, string nameLevel){
		yield return new WaitForSeconds (0.3f);
		loading.SetActive (true);
		yield return new WaitForSeconds (1);
		SceneManager.LoadSceneAsync (nameLevel);
	}

	public void ButtonShowLeadboard(){
		Singleton<GooglePlayService>.Instance.ShowLeaderBoardUI ();
	}

	public void ButtonMarket(){
		// LinkStore and LinkFacebook are PlayerPrefs keys, not addresses, and the store button
		// falls back to a fixed market link when no value is stored.
		if(!string.IsNullOrEmpty(PlayerPrefs.GetString(LinkStore))){
			Application.OpenURL (PlayerPrefs.GetString (LinkStore));
		}else{
			Application.OpenURL ("market://details?id=com.example.game");
		}
	}

	public static string LinkStore = "LinkStore";
	public static string LinkFacebook = "LinkFacebook";

	public void ButtonLike(){
		Application.OpenURL (PlayerPrefs.GetString(LinkFacebook));
	}
}
