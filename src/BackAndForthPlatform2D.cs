/*
 * Moves a Platform2D subclass back and forth between two x bounds. It writes the inherited
 * velocity and myTransform rather than a Rigidbody2D, and it answers ParentOnStand with its own
 * transform.
 */
using UnityEngine;

public class BackAndForthPlatform2D : Platform2D
{
    public float leftBound;
    public float rightBound;

    public float speed;

    protected override void DoStart()
    {
        if (speed < 0)
        {
            velocity = new Vector3(speed, 0, 0);
            // speed is kept as a magnitude so DoUpdate can use -speed for left travel and speed
            // for right travel.
            speed = speed * -1;
        }
        else
        {
            velocity = new Vector3(speed, 0, 0);
        }

    }

    protected override void DoUpdate()
    {
        // Snapping to the bound before reversing keeps the platform from drifting past its range
        // by one frame's overshoot.
        if (myTransform.position.x >= rightBound)
        {
            myTransform.position = new Vector3(rightBound, myTransform.position.y, myTransform.position.z);
            velocity = new Vector3(-1 * speed, 0, 0);
        }
        else if (myTransform.position.x <= leftBound)
        {
            myTransform.position = new Vector3(leftBound, myTransform.position.y, myTransform.position.z);
            velocity = new Vector3(speed, 0, 0);
        }
    }

    /// <summary>
    /// Every standing character gets this platform's own transform, whichever character it is.
    /// </summary>
    public override Transform ParentOnStand(PlayerControl character)
    {
        return base.myTransform;
    }
}
