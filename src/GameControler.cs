/*
 * Runs one level scene. In Awake it derives the level number from the scene's build index, finds
 * the HUD objects by name and picks background music by level range. In Start it resets the player
 * and boss bars and shows the saved gem total. During play it listens to DelegateManager events to
 * light lamp stars and update the coin label, and Escape toggles pause. On completion it turns the
 * lamp count into stars, saves stars and gems to PlayerPrefs and MadLevel, and offers replay, next
 * level or menu. Objects named Player, Star1 to Star33, Heart1 to Heart3, Pause, CoinsLabel and
 * ScriptManager must exist, because they are looked up by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/*
 * This script setup the levels when player play game,
 * If the player die , dialogreviver will active, ther player could be continue using gold
 * If the player reach lantern , player victory, the level will unclock and player could be earn stars and golds
 * If the player win, ther playe could be load the last level, replay or back main menu
 * 
 * */

public class GameControler : Singleton<GameControler>{

	[HideInInspector]public GameObject player;
	[HideInInspector] public GameObject timer;
	[HideInInspector] public GameObject pauseDisable;
	GameObject star1;
	GameObject star2;
	GameObject star3;
	GameObject star11;
	GameObject star22;
	GameObject star33;
	GameObject heart1;
	GameObject heart2;
	GameObject heart3;
	/// <summary>
	/// This static flag pairs with EscapeHandle so that Escape alternates between pause and resume,
	/// and its value carries over between scenes.
	/// </summary>
	public static bool flag = true; //pausegame
	public static bool turnOffWin = true;
	public float starCount; //saveStar
	public  float minusStar;
	public  float minusScoreTotal;
	public  float bulletItem;//saveBullet
	public  float scoresTotal; //timer +  scores
	public int coinsItem; //saveCoins

	PlayerControl players;
	DelayTurnOnMusic turnOnOffMusic;
	public static bool saveFlag;
	public static bool checkMusicPlayGame;
	public static bool offButton;
	bool completed;
	public delegate void ActiveMusicMenu();
	public static ActiveMusicMenu activeMusic;
	public static bool checkClock;
	[HideInInspector] public UILabel finalScores;
	[HideInInspector] public UILabel coinsLabel;
	public bool isPaused;
	public bool checkScene;
	public int scoreT;
	int level;
	public int levelCurrent;//levelCurrent

	public GameObject loadingDialog;
	void Awake(){//getData
	
		level = SceneManager.GetActiveScene().buildIndex;
		FindObjectGUI ();
		FindLabel ();
		FindGameObject ();
		if (level >= 5) {
			// Gameplay scenes start at build index 5, so index 5 is level 1, and levels 1 to 10
			// give world 1.
			levelCurrent = level - 4;
			// Menu returns to this world's level select: levels 1-10 world 1, 11-20 world 2, 21-30 world 3.
			PlayerPrefs.SetInt ("WorldLevel", (levelCurrent - 1) / 10 + 1);
		}
		// LevelCurrent is the same build index minus 4. Levels 1 to 9, 11 to 20 and 21 to 29 get
		// world music, levels 10 and 30 get boss music, and any other level keeps the music
		// already loaded.
		if(TagPlayerByLevel.LevelCurrent() >= 1 && TagPlayerByLevel.LevelCurrent() <= 9)
		{
			if(AudioManager.instance != null)
			AudioManager.instance.LoadBGMusic("World1") ;
		}

		if(TagPlayerByLevel.LevelCurrent() == 10)
		{
			if(AudioManager.instance != null)
			AudioManager.instance.LoadBGMusic("Boss1");
		}

		if(TagPlayerByLevel.LevelCurrent() >=11&& TagPlayerByLevel.LevelCurrent() <= 20)
		{
			if(AudioManager.instance != null)
			AudioManager.instance.LoadBGMusic("World2");
		}

		if(TagPlayerByLevel.LevelCurrent() >=21&& TagPlayerByLevel.LevelCurrent() <= 29)
		{
			if(AudioManager.instance != null)
			AudioManager.instance.LoadBGMusic("World3");
		}

		if(TagPlayerByLevel.LevelCurrent() == 30)
		{
			if(AudioManager.instance != null)
			AudioManager.instance.LoadBGMusic("Boss3");
		}

		ResetItem ();

	}

	void ResetItem(){
		checkClock = false;
		checkMusicPlayGame = false;
		coinsItem = 0;
	}

	public void EnableButton(){
		Singleton<GameManagers>.Instance.ButtonControl (true, 2f);
	}

	//catch event delegate
	void OnEnable(){
		DelegateManager.dlgCollectLamp += CollectLamp;//lampSucces
		DelegateManager.dlgCollectCoins += CollectCoins; //Collect Coins
	}

	void OnDisable(){
		DelegateManager.dlgCollectLamp -= CollectLamp;//lampSucces
		DelegateManager.dlgCollectCoins -= CollectCoins; //Collect Coins
	}
		
	//something on start game
	void Start(){
		SetFalseGameObject ();
		// Both bars are shared statics and are reset to full at the start of each level.
		HandleProgressBarPlayer.valueProcess = 1f;
		ProgressBarBoss.valueProcess = 1f;
		// The coin label holds the gem total as plain digits, and GetcoinsItemLevel later parses
		// it back into an integer.
		coinsLabel.text = PlayerPrefs.GetInt ("SumGems").ToString();
	}

	void SetFalseGameObject(){
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (false);
		star11.SetActive (false);
		star22.SetActive (false);
		star33.SetActive (false);
	}

	void FindLabel(){
		coinsLabel = GameObject.Find("CoinsLabel").GetComponent<UILabel>();
	}

	void FindObjectGUI(){
		pauseDisable = GameObject.Find("Pause");
		star1 = GameObject.Find ("Star1");
		star2 = GameObject.Find ("Star2");
		star3 = GameObject.Find ("Star3");
		star11 = GameObject.Find ("Star11");
		star22 = GameObject.Find ("Star22");
		star33 = GameObject.Find ("Star33");
		heart1 = GameObject.Find ("Heart1");
		heart2 = GameObject.Find ("Heart2");
		heart3 = GameObject.Find ("Heart3");
		player = GameObject.Find ("Player");
	}

	void FindGameObject(){
		turnOnOffMusic = GameObject.Find ("ScriptManager").GetComponent<DelayTurnOnMusic> ();
		players = GameObject.Find ("Player").GetComponent<PlayerControl> ();
	}

	void SetStars(){
		if (Lamp.lamp == 1) {
			HandleStar (true, false, false);
		}
		if (Lamp.lamp == 2) {
			HandleStar (true, true, false);
		}
		if (Lamp.lamp >= 3) {
			HandleStar (true, true, true);
		}
	}

	void HandleStar(bool s1, bool s2, bool s3){
		star1.SetActive (s1);
		star2.SetActive (s2);
		star3.SetActive (s3);
	}

	void HandleStar1(bool s1, bool s2, bool s3){
		star11.SetActive (s1);
		star22.SetActive (s2);
		star33.SetActive (s3);
	}


	void CollectLamp(int num){
		if (num == 1) {
			HandleStar1 (true, false, false);
		}
		if (num == 2) {
			HandleStar1 (true, true, false);
		}
		if (num == 3) {
			HandleStar1 (true, true, true);
		}
	}

	void CollectCoins(int num){
		// The label shows the stored total plus num; the stored value itself changes only in
		// GetcoinsItemLevel.
		coinsLabel.text = PlayerPrefs.GetInt("SumGems") + num + "";
	}

	void Update(){
		EscapeHandle ();
	}

	void EscapeHandle(){
		// Only one branch runs per key press, so one Escape pauses and the next one resumes.
		if (flag && Input.GetKeyDown ("escape")) {
			ButtonPause ();
			flag = false;
		} else if(!flag && Input.GetKeyDown("escape")){
			ButtonResume ();
			flag = true;
		}
	}

	public void ButtonPause(){
		MoveUI.instance.mHover = false;
		PauseGame ();
	}

	public void ButtonResume(){
		ResumeGame ();
		// Invoke counts scaled time, so it is scheduled only after ResumeGame has restored
		// timeScale to 1.
		Invoke ("DelayEasyTouch", 0.1f);
	}

	void DelayEasyTouch(){
		EasyTouch.SetEnabled (true);
	}

	public void LevelFailed(){

		// The revival dialog appears only when a checkpoint was reached and fewer than 3 revivals
		// have been used; otherwise the method does nothing.
		if (DialogRevival.numberRetrive >= 3 || !CheckPointPlayer.isChecked) {
			return;
		} else {
			Singleton<DialogRevival>.Instance.ShowDialog ();
		}


	}

	public void LevelCompleted(){
		checkClock = true;
		// SetStars must run before LoadStarLevel, because LoadStarLevel reads the star objects
		// that SetStars activates to decide starCount.
		SetStars ();
		player.SetActive (false);
		Invoke ("DelayActivePlayer", 1.5f);
		LoadStarLevel ();
		GetStarSeason ();//GetStar
		GetcoinsItemLevel ();//Collect Coins
	}

	void DelayActivePlayer(){
		player.SetActive (false);
	}

	public void GetcoinsItemLevel(){
		// int.Parse needs the label to hold a plain integer, which is what Start and CollectCoins
		// write.
		PlayerPrefs.SetInt("SumGems", int.Parse(coinsLabel.text));
	}

	void GetStarSeason(){
		// Only an improvement on the saved best, keyed by build index, adds to StarWorld: a best
		// of 1 and a new result of 3 adds 2, while an equal or lower result changes nothing.
		minusStar = starCount - PlayerPrefs.GetFloat("StarLevel" + level);

		if (minusStar > 0) {
			PlayerPrefs.SetFloat ("StarLevel" + level, starCount);
			var a = PlayerPrefs.GetFloat("StarWorld") + minusStar;
			PlayerPrefs.SetFloat ("StarWorld", a);
		}
	}

	public void ButtonReplay(){
		saveFlag = true;
		// Time must be running for the delayed load to fire, since Invoke counts scaled time.
		ResumeGame ();
		if(loadingDialog != null)
			loadingDialog.SetActive(true);

		Invoke ("DelayLoadLevel", 1.5f);
		Singleton<GameManagers>.Instance.ButtonControl (false, 0f);
	}

	void DelayLoadLevel(){
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	public void ButtonNextLevel(){
		coinsItem = 0;
		MadLevelManager.MadLevel.LoadNext ();
		// LoadSceneAsync does not switch scenes at once, so the next scene is current+1, and
		// Seasson stores the index of the scene being left.
		int current = SceneManager.GetActiveScene ().buildIndex;
		checkMusicPlayGame = false;
		SceneManager.LoadSceneAsync (current + 1);
		PlayerPrefs.SetInt ("Seasson", SceneManager.GetActiveScene().buildIndex);
		checkClock = false;
	}

	public void ButtonMenu(){
		checkMusicPlayGame = false;
		Invoke ("DelayMenu", 1.5f);
		ResumeGame ();
		checkScene = true;
		checkClock = false;
		offButton = true;
	}

	void DelayMenu(){
		// WorldLevel, set in Awake, picks one of three level-select scenes, and any other value
		// loads none of them.
		if(PlayerPrefs.GetInt("WorldLevel") == 1)
			SceneManager.LoadScene ("LevelSelect");

		if(PlayerPrefs.GetInt("WorldLevel") == 2)
			SceneManager.LoadScene ("LevelSelect 1");

		if(PlayerPrefs.GetInt("WorldLevel") == 3)
			SceneManager.LoadScene ("LevelSelect 2");
		
		// activeMusic is a static delegate, so it needs a subscriber before this call runs.
		activeMusic ();
	}

	void LoadStarLevel(){
		// Zero stars matches no branch, so starCount and the completion mark stay as they were.
		if (star1.activeSelf && !star2.activeSelf && !star3.activeSelf) {

			LoadStar1 ();
			starCount = 1;
		} else if (star1.activeSelf && star2.activeSelf && !star3.activeSelf) {

			LoadStar2 ();
			starCount = 2;

		} else if (star1.activeSelf && star2.activeSelf && star3.activeSelf) {

			LoadStar3 ();
			starCount = 3;
		}
	}



	void LoadStar1(){
		EarnStar ("star_1");
		MarkLevelCompleted ();
	}

	void LoadStar2(){
		EarnStar ("star_1");
		EarnStar ("star_2");
		MarkLevelCompleted ();
	}

	void LoadStar3(){
		EarnStar ("star_1");
		EarnStar ("star_2");
		EarnStar ("star_3");
		MarkLevelCompleted ();
	}

	void EarnStar(string name){
		MadLevelManager.MadLevelProfile.SetLevelBoolean (MadLevelManager.MadLevel.currentLevelName, name, true);
	}

	void MarkLevelCompleted(){
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
		completed = true;
	}


	public void PauseGame(){
		if (!isPaused) {
			// isPaused keeps repeated pause or resume calls from changing timeScale more than
			// once.
			Time.timeScale = 0;
			isPaused = true;
		}
	}

	public void ResumeGame(){
		if (isPaused) {
			Time.timeScale = 1;
			isPaused = false;
		}
	}



}
