/*
 * Copies the shared input flags of PlayerControllerStates.Instance onto this object's Animator
 * every frame. Run follows either move flag, and Jump is raised for one frame each time isJump is
 * set.
 */
using UnityEngine;

public class AnimationPlayer : MonoBehaviour
{
    private Animator _Anim;

    void Start()
    {
        _Anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerControllerStates.Instance.isMoveLeft || PlayerControllerStates.Instance.isMoveRight)
        {
            _Anim.SetBool("Run", true);
        }
        else if (PlayerControllerStates.Instance.isMoveLeft == false && PlayerControllerStates.Instance.isMoveRight == false)
        {
            _Anim.SetBool("Run", false);
        }
        if (PlayerControllerStates.Instance.isJump)
        {
            _Anim.SetBool("Jump", true);
            // Clearing the flag makes Jump a one-frame pulse: the next Update sets the bool back
            // to false unless isJump has been raised again.
            PlayerControllerStates.Instance.isJump = false;
        }
        else
        {
            _Anim.SetBool("Jump", false);
        }


    }
}
