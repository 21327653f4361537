/*
 * Keeps one music object alive across scene loads. The first instance becomes Instance, and later
 * copies destroy themselves in Awake. While it exists, GameControler.activeMusic starts the menu
 * background track.
 */
using UnityEngine;

public class PlayingMusic : MonoBehaviour 
{
	private static PlayingMusic instance = null;

	public static PlayingMusic Instance
	{
		get
		{
			return instance;
		}
	}
	void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		int check=PlayerPrefs.GetInt("Process");
	}

	void OnEnable ()
	{
		GameControler.activeMusic += LoadMusicMenu;
	}

	void OnDestroy()
	{
		// Removing the handler here also drops the one a destroyed duplicate added in OnEnable.
		GameControler.activeMusic -= LoadMusicMenu;
	}

	public void LoadMusicMenu()
	{
		AudioManager.instance.LoadBGMusic("Menu");
	}
	
}
