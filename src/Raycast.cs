/*
 * Runs a patrolling monster. While alive and within distanceDetect of the player, FixedUpdate
 * pushes it by facing and speedMonster. HandleAniamtor then enables the animator and casts a
 * forward ray, which sets Attack and the speed for currentSkill, and an upward ray, which turns
 * the monster toward the player when detectOnHead is set. Out of range the animator stops and
 * speed is zeroed. Player contacts damage the player, HitCheck turns the monster round, and Attack
 * or Bullet triggers lower HP, with death handled per currentTypeMonster.
 */
using UnityEngine;
using System.Collections;

public class Raycast : MonoBehaviour
{
    public SkillMonster currentSkill;
    public TypeMonster currentTypeMonster;
    public LayerMask collisionMask;
    Ray2D ray = new Ray2D();
    private RaycastHit2D hitX;
    private RaycastHit2D hitY;
    private Animator anim;
    public int distanceX;
    /// <summary>
    /// Kept in step with facing: scale 1 pairs with -1 and scale -1 with 1.
    /// </summary>
    public int directionRaycast;
    public int distanceY;
    public int speedMonster;
    private PlayerControl player;
    /// <summary>
    /// Static and set in each Start, so it refers to the monster started last.
    /// </summary>
    public static Raycast instance = null;
    /// <summary>
    /// Set true by any monster's upward ray hit and not cleared in this class.
    /// </summary>
    public static bool checkRay;
    public bool detectOnHead;
    /// <summary>
    /// Each Attack or Bullet hit takes 1, so the default 2 dies on the second hit.
    /// </summary>
    public float HP = 2;
    public Rigidbody2D blood;
    private Rigidbody2D item;
    public float bouncePlayer;
    public bool isSound;
    public bool isDead;
    private BoxCollider2D boxCol2D;
    public bool isSpawn = true;
    private SpriteRenderer sprite;
    public Material mat;
    public Material deauflt;
    public int typeMonster;
    public GameObject sword;
    private Transform cacheTranform;
    
   
    public enum SkillMonster
    {
        AttackMove, AttackIdle, Idle, MoveNormal
    }
    public enum TypeMonster
    {
        Monster1, Monster2, Monster3
    }
    void Awake()
    {
        // Cached in Awake so it is ready before Start and any physics callback.
        cacheTranform = transform;
    }
    // Use this for initialization
    void Start ()
    {
        player = GameObject.Find("Player").GetComponent<PlayerControl>();
        anim = GetComponent<Animator>();
        instance = this;
        sprite = GetComponent<SpriteRenderer>();
    }
   

    private void FixedUpdate()
    {
        if (isDead)
        {
            return;
        }
        // Velocity is applied before HandleAniamtor recomputes speedMonster, so a speed change
        // from the rays takes effect on the next step. Out of range this line is skipped and the
        // body keeps its current velocity.
        if(Vector3.Distance(PlayerControl.instancePlayer.transform.position, cacheTranform.position) < distanceDetect)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-cacheTranform.localScale.x * speedMonster, GetComponent<Rigidbody2D>().velocity.y);
        }
        HandleAniamtor();
    }
    /// <summary>
    /// Radius around the player, 30 by default, inside which the monster moves and runs its rays.
    /// </summary>
    public int distanceDetect = 30;

    public void CheckRaycastX()
    {
        ray = new Ray2D(cacheTranform.position, new Vector2(directionRaycast, 0));
        Debug.DrawRay(ray.origin, ray.direction * distanceX);

        hitX = Physics2D.Raycast(ray.origin, ray.direction, distanceX, collisionMask);
        // Speed per skill on a hit is AttackMove 7, AttackIdle 0, Idle 0 and MoveNormal 2; on a
        // miss it is AttackMove 3, AttackIdle 3, Idle 0 and MoveNormal 2. For example, an
        // AttackMove monster patrols at 3 and charges at 7 once the player enters the ray.
        if (hitX)
        {
            anim.SetBool("Attack", true);
            switch (currentSkill)
            {
                case SkillMonster.AttackMove:
                    speedMonster = 7;
                    break;
                case SkillMonster.AttackIdle:
                    speedMonster = 0;
                    break;
                case SkillMonster.Idle:
                    speedMonster = 0;
                    break;
                case SkillMonster.MoveNormal:
                    speedMonster = 2;
                    break;
                default:
                    break;
            }

        }
        else
        {
            anim.SetBool("Attack", false);
            switch (currentSkill)
            {
                case SkillMonster.AttackMove:
                    if (!isDead)
                    {
                        speedMonster = 3;
                    }
                    break;
                case SkillMonster.AttackIdle:
                    if (!isDead)
                    {
                        speedMonster = 3;
                    }
                    break;
                case SkillMonster.Idle:
                    speedMonster = 0;
                    break;
                case SkillMonster.MoveNormal:
                    if (!isDead)
                    {
                        speedMonster = 2;
                    }
                    break;
                default:
                    break;
            }
        }
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // While the player is in contact the body turns kinematic so collisions cannot shove
            // it; OnCollisionExit2D turns this back off.
            GetComponent<Rigidbody2D>().isKinematic = true;
            PlayerControl.instancePlayer.HeathPlayer(0.1f);
        }    
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == TagPlayerByLevel.GetTagPlayer())
        {
            // Deals small damage on every physics step of contact, for whichever tag
            // TagPlayerByLevel reports.
            PlayerControl.instancePlayer.HeathPlayer(0.001f);
        }

    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
        }       
    }

    public void CheckRaycastY()
    {
        ray = new Ray2D(cacheTranform.position, new Vector2(0, 1));
        Debug.DrawRay(ray.origin, ray.direction * distanceY);

        hitY = Physics2D.Raycast(ray.origin, ray.direction, distanceY, collisionMask);
        if (hitY)
        {
            checkRay = true;
            // With detectOnHead, anything hit above makes the monster face the player and point
            // its forward ray the same way. Without it, only checkRay is set.
            if (player.transform.position.x < cacheTranform.position.x && detectOnHead)
            {
                transform.localScale = new Vector2(1, 1);
                directionRaycast = -1;
            }
            if (player.transform.position.x > cacheTranform.position.x && detectOnHead)
            {
                transform.localScale = new Vector2(-1, 1);
                directionRaycast = 1;
            }
        }

    }

    private void HitMat()
    {
        sprite.material = deauflt;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (isDead)
        {
            return;
        }
        if (coll.gameObject.tag == "HitCheck")
        {
            // Ray direction and scale flip together so movement and detection stay aligned.
            directionRaycast = -directionRaycast;
            Flip();
        }
        if (coll.gameObject.tag == "Player1")
        {
            PlayerControl.instancePlayer.HeathPlayer(0.1f);
        }
        if (coll.gameObject.tag == "Player")
        {
            PlayerControl.instancePlayer.HeathPlayer(0.1f);
            GetComponent<Rigidbody2D>().isKinematic = true;
        }

        if (coll.gameObject.tag.Equals("Attack") || coll.gameObject.tag.Equals("Bullet"))
        {
            sprite.material = mat;
            Invoke("HitMat", 0.2f);
            HP --;
            // Monster1 dies in place: its collider becomes a trigger, gravity 1 lets it fall, and
            // it fades without being destroyed here. Monster2 shows a label effect and hurt sound
            // on each hit. At death it disables its colliders and sword, spawns blood, stops, and
            // is destroyed after 1.5 seconds, midway through the fade. Monster3 has no case, so a
            // hit only flashes it and lowers HP.
            switch (currentTypeMonster)
            {
                case TypeMonster.Monster1:
                    if (HP <= 0)
                    {
                        isDead = true;
                        anim.SetTrigger("Dead");    
                        GetComponent<Rigidbody2D>().gravityScale = 1;
                        StartCoroutine(HandleAnimationDead());
                        GetComponent<Collider2D>().isTrigger = true;
                    }
                    break;
                case TypeMonster.Monster2:
                    SpecialEffect.Instance.LabelEffect20(new Vector3(cacheTranform.position.x + 0.3f, cacheTranform.position.y + 1.8f, cacheTranform.position.z));
                    if(AudioManager.instance != null)
                    {
                        AudioManager.instance.SoundMonsterHurt1.play();
                    }   
                    if (HP <= 0)
                    {
                        anim.SetTrigger("Dead");
                        EnemyCollider();
                        isDead = true;
                        if(blood != null)
                        {
                            item = Instantiate(blood, cacheTranform.position, Quaternion.identity) as Rigidbody2D;
                        }
                       
                        StartCoroutine(HandleAnimationDead());
                        collisionMask = 0;
                        Invoke("DelayDestroy", 1.5f);
                        speedMonster = 0;
                        GetComponent<Rigidbody2D>().gravityScale = 0;
                    }     
                    break;
            }
                            
        }
      
    }
    private IEnumerator HandleAnimationDead()
    {
        // The fade starts 1 second after death and lasts 1 second.
        yield return new WaitForSeconds(1f);
        LeanTween.alpha(gameObject, 0,1f);
    }
    private void EnemyCollider()
    {
        Collider2D[] col = GetComponents<Collider2D>();
        foreach (Collider2D col2D in col)
        {
            col2D.enabled = false;
        }
        // The sword is a separate GameObject, so GetComponents above does not reach its collider.
        if (sword != null)
        {
            sword.GetComponent<Collider2D>().enabled = false;
        }
    }
    private void SetColliders()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        Collider2D[] col = GetComponents<Collider2D>();
        foreach (Collider2D col2D in col)
        {
            col2D.isTrigger = true;
        }
    }
    private void DelayDestroy()
    {
        Destroy(gameObject);
    }
    public void Flip()
    {
        var scale = cacheTranform.localScale;
        scale.x *= -1;
        cacheTranform.localScale = scale;
    }
    private void HandleAniamtor()
    {
        if (isDead)
        {
            return;
        }
        if (Vector3.Distance(PlayerControl.instancePlayer.transform.position, cacheTranform.position) < distanceDetect)
        {
            anim.enabled = true;
            CheckRaycastX();
            CheckRaycastY();
        }
        else
        {
            // Far from the player the animator is paused, speed is zeroed, and neither ray is
            // cast.
            anim.enabled = false;
            speedMonster = 0;
        }
    }  
}
