/*
 * Watches the scroll object each frame and logs a message on every frame its x position is at or
 * below -23.
 */
using UnityEngine;

public class DemoScroll : MonoBehaviour
{
    public GameObject white1;
    public GameObject white2;
    public GameObject white3;
    public GameObject scroll;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (scroll.transform.position.x <= -23f)
        {
            Debug.Log("Hello");
        }
    }
}
