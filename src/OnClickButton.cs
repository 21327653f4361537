/*
 * On-screen move button. OnPress copies its bool argument into the player's isMoveLeft or
 * isMoveRight flag, chosen by whether nameButton is "Left" or "Right". The flag stays set until
 * OnPress is called again with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickButton : MonoBehaviour
{
    private PlayerControllerStates _PlayerState;
    private PlayerControl _Player;
    public string nameButton;
    void Start()
    {
        // The object named "Player" must carry PlayerControllerStates, because OnPress writes to
        // it.
        _PlayerState = GameObject.Find("Player").GetComponent<PlayerControllerStates>();
        _Player = GameObject.Find("Player").GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnPress(bool Press)
    {
        if (nameButton == "Right")
        {
            _PlayerState.isMoveRight = Press;
        }
        if (nameButton == "Left")
        {
            _PlayerState.isMoveLeft = Press;
        }
    }
    public void OnClickRight()
    {
    }
}
