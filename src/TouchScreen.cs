using UnityEngine;

public class TouchScreen : MonoBehaviour
{

    private Players player;  
    // Use this for initialization
    void Start()
    {
        // Needs an object named "Player" with a Players component; each touch then triggers a
        // jump.
        player = GameObject.Find("Player").GetComponent<Players>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	void OnMouseDown()
	{
        Debug.Log("Touch");
		player.UpdateJumpHandler();
	}
}
