using UnityEngine;

public class LightMark : MonoBehaviour
{
    private Animator anim;
    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Plays the Light trigger whenever the player enters.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            anim.SetTrigger("Light");
            Debug.Log("cham den");
        }
    }

}
