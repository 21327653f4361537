/*
 * Switches this object's Animator on while the Player-tagged object is within 30 units and off
 * beyond that. The distance is checked once per second, starting one second after Start.
 */
using UnityEngine;

public class CameraVisible : MonoBehaviour
{
    private Animator anim;
    private GameObject player;
    public static bool isHitPlayer;
    // Use this for initialization
    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        InvokeRepeating("CheckDistance", 1, 1);
    }

    void CheckDistance()
    {
        // The player is looked up only once in Start, so if none was found the check does nothing.
        if (player == null)
        {
            return;
        }
        // Exactly 30 still counts as near: a distance of 25 enables the Animator and 31 disables
        // it.
        if (GetDistance() <= 30)
        {
            HandleComponent(true);

        }
        else
        {
            HandleComponent(false);

        }
    }

    void HandleComponent(bool state)
    {
        MonoBehaviour[] allScript = gameObject.GetComponents<MonoBehaviour>();

        // Only the Animator's enabled flag is changed, and an object without one is left as it is.
        if (anim != null)
        {
            anim.enabled = state;
        }
    }
    public float GetDistance()
    {
        return Vector3.Distance(player.transform.position, gameObject.transform.position);
    }

}
