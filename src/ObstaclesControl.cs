/*
 * Each physics step, tests the rectangle between the frontCheck1 and frontCheck2 children for
 * colliders on the Player layer, and calls the fail dialog for any of them tagged Player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObstaclesControl : MonoBehaviour
{
    Transform frontCheck1;
    Transform frontCheck2;
    GameControler gameControler;

    float posPlayerDead;
    void Awake()
    {

        // Setting up references.
        frontCheck1 = transform.Find("frontCheck1").transform;
        frontCheck2 = transform.Find("frontCheck2").transform;
        gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
    }

    void FixedUpdate()
    {
        // Shifting 1 by the layer index turns the Player layer into a mask, so the overlap test
        // sees only that layer.
        Collider2D[] col = Physics2D.OverlapAreaAll(frontCheck1.position, frontCheck2.position, 1 << LayerMask.NameToLayer("Player"));
        foreach (Collider2D coll in col)
        {
            if (coll.tag == "Player")
            {
                Debug.Log("Dead");
                DelegateManager.CallDialog(false);
            }
        }
    }
}
