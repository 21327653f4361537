/*
 * Runs a boss enemy on each physics step. Attack first reads the previous step's close-range ray
 * result, then velocity is set from facing and speed, and CheckRaycastX casts fresh rays from the
 * start point toward dirRay to chase or stop. Hits from objects tagged Attack lower the shared
 * ProgressBarBoss.valueProcess, which ProgressBarBoss displays. At zero the boss records progress,
 * shuts down movement and colliders, plays Dead, and uses Invoke timers to hide itself, show
 * theend and open the closing dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
public class BossControler2 : MonoBehaviour
{
    public LayerMask collisionMask;
    Ray2D ray = new Ray2D();
    private RaycastHit2D hitX;
    private RaycastHit2D hitY;
    private Animator anim;
    /// <summary>
    /// Length of the chase ray. Attack overwrites it with 15 or 0 on every physics step, so the
    /// inspector value only holds until the first FixedUpdate.
    /// </summary>
    public int distanceX;
    /// <summary>
    /// Horizontal direction of both rays, -1 or 1, set in FixedUpdate from the sprite name and
    /// facing.
    /// </summary>
    public int dirRay;
    /// <summary>
    /// Reach of the close-range ray whose hit starts the attack on the following step.
    /// </summary>
    public int distanceY;
    public float speed;
    private float t = 0;
    private SpriteRenderer sprite;
    public Material mat;
    public Material deauflt;
    private bool attack;
    public Transform start;
    public Transform end;
    public GameObject theend;
    public GameObject UIRoot;
    public GameObject introEnd;
    public List<GameObject> listObjDisable = new List<GameObject>();
    void Start()
    {
        anim = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        // Every listed object starts hidden.
        foreach(GameObject gameObject in listObjDisable)
        {
            gameObject.SetActive(false);
        }   
    }

    private void FixedUpdate()
    {
     
        // Runs before the velocity line, so while hitY holds, speed is 0 for this step even if the
        // last CheckRaycastX set it to 2.
        Attack();
        // Moves against the x scale: scale 1 gives velocity -speed (left) and scale -1 gives
        // +speed (right). Vertical velocity is kept so gravity still applies.
        GetComponent<Rigidbody2D>().velocity = new Vector2(-transform.localScale.x * speed, GetComponent<Rigidbody2D>().velocity.y);
        CheckRaycastX();
        // The ray direction follows the current animation frame. With sprite Nghi_0 and scale 1
        // the rays go left (-1); with Nghi_1 and scale 1 they go right. The signs invert at scale
        // -1, and any other sprite keeps the previous dirRay.
        if (sprite.sprite.name == "Nghi_0")
        {
            if (transform.localScale.x == 1)
            {
                dirRay = -1;
            }
            if (transform.localScale.x == -1)
            {
                dirRay = 1;
            }
        }

        if (sprite.sprite.name == "Nghi_1")
        {
            if (transform.localScale.x == 1)
            {
                dirRay = 1;
            }
            if (transform.localScale.x == -1)
            {
                dirRay = -1;
            }
        }
    }


    private void HitMat()
    {
        sprite.material = deauflt;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // A HitCheck trigger turns the boss around; CheckRaycastX turns it back toward the player
        // on its next chase hit.
        if (coll.gameObject.tag == "HitCheck")
        {
            Flip();
        }

        // Touching any of the three player-side tags costs the player 0.1 through
        // PlayerControl.instancePlayer.
        if (coll.gameObject.tag == "Player1" || coll.gameObject.tag == "Player" || coll.gameObject.tag == "Boss1")
        {
            PlayerControl.instancePlayer.HeathPlayer(0.1f);
        }

        if (coll.gameObject.tag.Equals("Attack"))
        {
            HeathBoss();
        }
    }
    /// <summary>
    /// Each hit flashes mat for 0.2 seconds via HitMat and takes 0.03 off the bar. From its initial
    /// 1 the bar is about 0.01 after 33 hits, and the 34th reaches zero.
    /// </summary>
    private void HeathBoss()
    {
        AudioManager.instance.SoundMonsterHurt1.play();
        sprite.material = mat;
        Invoke("HitMat", 0.2f);
        ProgressBarBoss.valueProcess -= 0.03f;
        if (ProgressBarBoss.valueProcess <= 0)
        {
            Singleton<GameManagers>.Instance.SetLevelLast();
            // Gravity is switched off because the colliders are disabled next, which would
            // otherwise let the body fall.
            GetComponent<Rigidbody2D>().gravityScale = 0;
            DisableCollider();
            anim.SetTrigger("Dead");
            // Timeline after death: at 3 seconds the boss is deactivated with controls hidden and
            // theend shown. At 10 seconds the introEnd dialog opens, the player is hidden and the
            // camera jumps to x 19.
            Invoke("DelayDead", 3);
            // An empty mask makes every later ray miss, so CheckRaycastX keeps speed 0 and Walk
            // off.
            collisionMask = 0;
            speed = 0;
            Invoke("DelayDie", 3);
            Invoke("DelayDie1", 10);
        }
    }
    private void DisableCollider()
    {
        // Turns off every Collider2D on this object, so no further hits or contacts register on
        // it.
        Collider2D[] col = GetComponents<Collider2D>();
        foreach (Collider2D col2D in col)
        {
            col2D.enabled = false;
        }
    }
    public void Flip()
    {
        var scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    public void CheckRaycastX()
    {
        // Both rays share the start point and dirRay. hitX uses distanceX for chasing, and hitY
        // uses distanceY and is read by Attack on the next step.
        ray = new Ray2D(start.transform.position, new Vector2(dirRay, 0));
        Debug.DrawRay(ray.origin, ray.direction * distanceX);

        hitX = Physics2D.Raycast(ray.origin, ray.direction, distanceX, collisionMask);
        hitY = Physics2D.Raycast(ray.origin, ray.direction, distanceY, collisionMask);
        if (hitX)
        {
            speed = 2;
            anim.SetBool("Walk", true);
            // On a chase hit the boss faces the player: a player on the left gives scale 1 (moving
            // left), and one on the right gives -1. An equal x keeps the current facing.
            if (PlayerControl.instancePlayer.transform.position.x < transform.position.x)
            {
                transform.localScale  = new Vector2(1,1);
            }
            if (PlayerControl.instancePlayer.transform.position.x > transform.position.x)
            {
                transform.localScale = new Vector2(-1, 1);
            }
        }
        else
        {
            speed = 0;
            anim.SetBool("Walk", false);
        } 
    }
    public void Attack()
    {
        if (hitY)
        {
            anim.SetBool("Attack", true);
            anim.SetBool("Walk", false);
            // Zeroing distanceX shortens the chase ray while attacking; the else branch restores
            // it to 15 once hitY clears.
            distanceX = 0;
            speed = 0;
        }
        else if(!hitY)
        {
            anim.SetBool("Attack", false);
            distanceX = 15;
        }
    }

    public void BossWalk()
    {
        speed = 2;
        anim.SetBool("Walk", true);
    }
    public void BossIdle()
    {
        speed = 0;
        anim.SetBool("Walk", false);
    }
    IEnumerator MoveAI()
    {
        speed = 0;
        anim.SetBool("Walk", false);
        yield return new WaitForSeconds(2f);
        speed = 2;
        anim.SetBool("Walk", true);
        MoveAI();
    }

    private void DelayDead()
    {
        gameObject.SetActive(false);
        Singleton<GameManagers>.Instance.ButtonControl(false, 0);
    }

    private void DelayDie1()
    {
        introEnd.GetComponent<DialogManager>().ShowDialog();
        PlayerControl.instancePlayer.gameObject.SetActive(false);
        CameraFollow.instance.gameObject.transform.position = new Vector3(19, CameraFollow.instance.gameObject.transform.position.y, CameraFollow.instance.gameObject.transform.position.z);
    }
    private void DelayDie()
    {
        theend.SetActive(true);
    }

}
