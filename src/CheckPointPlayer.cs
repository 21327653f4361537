/*
 * Checkpoint that stores the entering object's position in static fields when something tagged
 * Player or Player1 enters its trigger, and fires its Active animation trigger. Its Animator
 * starts off and is switched on only while the player is within 20 units, checked each second.
 */
using UnityEngine;

public class CheckPointPlayer : MonoBehaviour
{
    public static Vector3 positionPlayer;
    public static bool isChecked;
    private Animator animator;
    // Use this for initialization
    void Awake()
    {
        // The flag is static, so each checkpoint that wakes clears it for every checkpoint.
        isChecked = false;
        animator = GetComponent<Animator>();
        animator.enabled = false;
    }

    void Start()
    {
        InvokeRepeating("CheckDistance", 1, 1);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" || collision.tag == "Player1")
        {
            animator.SetTrigger("Active");
            isChecked = true;
            positionPlayer = collision.transform.position;
        }
    }

    void CheckDistance()
    {
        if (GetDistance() <= 20)
        {
            animator.enabled = true;
        }
        else
        {
            animator.enabled = false;
        }
    }
    public float GetDistance()
    {
        // This needs PlayerControl.instancePlayer to be set before the first check runs.
        return Vector3.Distance(PlayerControl.instancePlayer.transform.position, transform.position);
    }
}
