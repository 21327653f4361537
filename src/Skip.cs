using UnityEngine;

public class Skip : MonoBehaviour
{
    public GameObject intro;
	// Use this for initialization
	void Start ()
    {
        // Stored value 2 marks the story as skipped, so the button hides.
        if(PlayerPrefs.GetInt("Story") == 2)
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SkipButton()
    {
        intro.SetActive(false);
        // Persists the skip across sessions.
        PlayerPrefs.SetInt("Story", 2);
        gameObject.SetActive(false);
    }
}
