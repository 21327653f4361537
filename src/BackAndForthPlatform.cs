/*
 * Moves a Rigidbody2D platform sideways between leftBound and rightBound at a constant speed. It
 * starts in the direction given by speed's sign and reverses whenever Update finds it at or past a
 * bound.
 */
using UnityEngine;

public class BackAndForthPlatform : MonoBehaviour
{
    public float leftBound;
    public float rightBound;

    public float speed;


    void Start()
    {
        if (speed < 0)
        {
            this.GetComponent<Rigidbody2D>().velocity = new Vector3(speed, 0, 0);
            // From here on speed holds only the magnitude, because Update applies -speed to go
            // left and speed to go right. For example, -3 starts the platform leftward at 3 units
            // per second.
            speed = speed * -1;
        }
        else
        {
            this.GetComponent<Rigidbody2D>().velocity = new Vector3(speed, 0, 0);
        }

    }

    void Update()
    {
        // On reaching a bound, the platform is snapped to the bound's x and its velocity is reversed.
        if (this.transform.position.x >= rightBound)
        {
            this.transform.position = new Vector3(rightBound, this.transform.position.y, this.transform.position.z);
            this.GetComponent<Rigidbody2D>().velocity = new Vector3(-1 * speed, 0, 0);
        }
        else if (this.transform.position.x <= leftBound)
        {
            this.transform.position = new Vector3(leftBound, this.transform.position.y, this.transform.position.z);
            this.GetComponent<Rigidbody2D>().velocity = new Vector3(speed, 0, 0);
        }
    }
}
