using UnityEngine;

public class ResumeDialog : MonoBehaviour
{

    private GameControler gameControler;

    // Use this for initialization
    void Start()
    {
        // Found by object name, so renaming "GameControler" in the scene breaks resuming.
        gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnMouseDown()
    {
        gameControler.ButtonResume();
        Debug.Log("Resume");
        // The game resumes before this dialog hides itself.
        gameObject.SetActive(false);
    }
}
