using UnityEngine;

public class RotationObj : MonoBehaviour
{
    /// <summary>
    /// rotationleft is decreased but never read; rotation spins forever.
    /// </summary>
    float rotationleft = 360f;
    float rotationspeed = 100f;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Spins at 100 degrees per second around z.
        float amt = rotationspeed * Time.deltaTime;
        rotationleft -= amt;
        transform.Rotate(0.0f, 0.0f, amt);
	}
}
