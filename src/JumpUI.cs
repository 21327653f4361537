/*
 * Jump button. A one-finger On_TouchStart gesture message makes the player jump, while OnPress
 * only records whether the button is held down and logs it.
 */
using UnityEngine;

public class JumpUI : MonoBehaviour
{
    bool mHover = false;
    bool buttonDown = false;
    int index = 0;
    bool clicked = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

    }

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            buttonDown = true;
            Debug.Log("IsDown" + isDown);
        }

        if (!isDown)
        {
            buttonDown = false;
            Debug.Log("IsDown" + isDown);
        }

    }

    void On_TouchStart(Gesture gesture)
    {
        Debug.Log("Start");
        // Touches with two or more fingers do not trigger a jump.
        if (gesture.touchCount == 1)
            PlayerControl.instancePlayer.JumpPlayer();
    }
}
