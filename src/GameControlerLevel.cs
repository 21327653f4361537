/*
 * Shows the saved gem total on the ScoresLevel-tagged label and sends the back button to the
 * Seasson scene through GameControlerMenu's loading dialog, setting static flags along the way.
 */
using UnityEngine;

public class GameControlerLevel : Singleton<GameControlerLevel> {

	UILabel scoresLevel;

	float saveScoresLevel;
	public GameObject loadingDialog;
	public static bool tutsLevel1;//Check is Player tuts

	public static bool update = false;
	void Start () {
		tutsLevel1 = true;
		scoresLevel = GameObject.FindGameObjectWithTag ("ScoresLevel").GetComponent <UILabel>();
		scoresLevel.text = PlayerPrefs.GetInt("SumGems").ToString();
	
	}

	public void ClickBackSeason(){
		Singleton<GameControlerMenu>.Instance.LoadingDialog (loadingDialog, "Seasson");
		update = true;
	}
}
