/*
 * Holds the movement and jump flags shared through the static Instance. On-screen buttons write
 * isMoveLeft and isMoveRight, and AnimationPlayer reads them and consumes isJump. Start clears
 * every move and jump flag and marks the player idle.
 */
using UnityEngine;

public class PlayerControllerStates : MonoBehaviour
{


    public bool isMoveLeft;
    public bool isMoveRight;
    public bool isJump;
    public bool dbJump;
    public bool isIdle;
    public bool isCollisionLeft;
    public bool isCollisionRight;
    public static PlayerControllerStates Instance;


    void Awake()
    {
        // Instance is set in Awake so that other scripts' Start and Update can already use it.
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        ResetMove();

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Sets each flag from its arrow key on every call and clears any flag whose key is up, which
    /// overwrites states set by the buttons.
    /// </summary>
    void MoveKey()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            isMoveRight = true;
        }
        else
        {
            isMoveRight = false;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            isMoveLeft = true;
        }
        else
        {
            isMoveLeft = false;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            isJump = true;
        }
        else
        {
            isJump = false;
        }
    }
    void MoveButton()
    {

    }
    public void ResetMove()
    {
        isMoveLeft = isMoveRight = isJump = dbJump = false;
        isIdle = true;
    }
}
