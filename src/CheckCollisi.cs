using UnityEngine;

public class CheckCollisi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {

        // Only the object named "CollisionR" reports a right-side contact; any other name just
        // logs.
        if (this.gameObject.name == "CollisionR")
        {
            PlayerControllerStates.Instance.isCollisionRight = true;
        }
        Debug.Log("Collision");
    }
    void OnCollisionExit2D(Collision2D coll)
    {

        if (this.gameObject.name == "CollisionR")
        {
            PlayerControllerStates.Instance.isCollisionRight = false;
        }
    }
}
