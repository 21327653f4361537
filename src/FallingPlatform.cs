/*
 * Platform that starts dropping when the player lands on it, stops after 2 seconds, and tweens
 * back to its start height at 4 seconds.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    private bool isFalling;
    private float downSpeed;
    public float downTime;
    private Vector3 saveTransforms;

    // Use this for initialization
    void Start ()
    {
        saveTransforms = transform.position; 
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (isFalling)
        {
            // The step grows by deltaTime/downTime each frame, so the drop accelerates. With
            // downTime 4, after one second each frame moves the platform 0.25 units.
            downSpeed += Time.deltaTime/downTime;
            transform.position = new Vector2(transform.position.x, transform.position.y - downSpeed);
        }
	}
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            isFalling = true;
            Invoke("DelayDestroy", 2f);
            Invoke("PlatformOn", 4f);
        }
    }
    private void DelayDestroy()
    {
        isFalling = false;
    }

    private void PlatformOn()
    {
        // From the first reset on, every later fall uses 4 instead of the inspector value.
        downTime = 4f;
        downSpeed = 0f;
        LeanTween.moveLocalY(gameObject, saveTransforms.y, 1.0f);
    }
}
