/*
 * Trigger that, when the player enters, disables its own box collider so it fires once, plays
 * Active, and 1.5 seconds later spawns a row of falling platforms.
 */
using UnityEngine;

public class OpenKey : MonoBehaviour
{
    public int platforms;
    public GameObject fallingPlat;
    private Vector2 posInit;
    private Animator anim;
	// Use this for initialization
	void Start ()
    {
        anim = GetComponent<Animator>();
        posInit = new Vector2(transform.position.x, transform.position.y - 2f);
    }
    private void Spawn()
    {
        for (int i = 0; i < platforms; i++)
        {
            // Each copy sits 10 units right of the previous one, starting 2 below the key. A key
            // at (0,0) with platforms 3 gives (10,-2), (20,-2) and (30,-2).
            Vector2 pos = posInit + new Vector2(10, 0);
            Instantiate(fallingPlat, pos, Quaternion.identity);
            posInit = pos;
        }    
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            GetComponent<BoxCollider2D>().enabled = false; ;
            Invoke("Spawn", 1.5f);
            anim.SetTrigger("Active");
        }
    }
}
