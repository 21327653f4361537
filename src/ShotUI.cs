/*
 * Fire button. Each click queues the Attack animation trigger and sets attackState in the next
 * Update, and it fires a bullet only if at least shootRate seconds have passed since the last
 * shot.
 */
using UnityEngine;

public class ShotUI : MonoBehaviour
{
    private float shootCurrent;
    public float shootRate = 0.2f;
    public bool shot = false;
    public static ShotUI instance;
    private float bullet;


    // Use this for initialization
    void Start()
    {
        // The timer starts equal to shootRate, so the first click can fire at once.
        shootCurrent = shootRate;
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        shootCurrent += Time.deltaTime;
        if (shot == true)
        {
            PlayerControl.instancePlayer.anim.SetTrigger("Attack");         
            PlayerControl.instancePlayer.attackState = true;
            shot = false;
        }
        if (shot == false)
        {
            
        }
    }
    void OnClick()
    {
        shot = true;
        // With shootRate 0.2, a click 0.15 s after a shot still plays the attack but fires
        // nothing.
        if (shootCurrent >= shootRate)
        {
            PlayerControl.instancePlayer.ShotBullet();
            shootCurrent = 0;            
        }
    }
}
