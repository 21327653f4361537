/*
 * Movement button. While it is held, it passes its direct value to the Player's
 * UpdateMovementHandlerUI on every physics step, and OnPress sets and clears the held flag.
 */
using UnityEngine;

public class MoveUI : MonoBehaviour
{
    public bool mHover = false;
    public float direct;
    public static bool pressed;
    private PlayerControl player;
    public static MoveUI instance;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The player is found once by object name, so an object named Player must exist when Start
        // runs.
        player = GameObject.Find("Player").GetComponent<PlayerControl>();
    }

    void FixedUpdate()
    {
        if (mHover)
        {
            player.UpdateMovementHandlerUI(direct);
            
        }
    }

    void OnPress(bool isOver)
    {
        mHover = isOver;
    }
}
