/*
 * Drives the main player. Update reads the Horizontal axis to move and flip, space to jump and E
 * to shoot, while FixedUpdate refreshes the static grounded flag from a circle test at
 * groundCheck. Health lives in HandleProgressBarPlayer.valueProcess on a 0-to-1 scale: hits, fire
 * and bosses subtract from it, and EnergyPlayer adds to it. PlayerDead starts a 1.5 s death that
 * ends in the fail dialog, and Revival, called from DialogRevival, undoes that death at a given
 * position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControl : MonoBehaviour
{
    public float speed;
    public float jumpPower;
    public Transform groundCheck; // A position marking where to check if the player is grounded.
    public static PlayerControl instancePlayer;
    bool doubleJump = false;
    GameControler gameControler;
    public bool typePlayer;
    public float shootRate = 0.2f;
    float shootCurrent;
    public Rigidbody2D rocket;
    public float speedB = 20;
    public GameObject bullet;
    [HideInInspector]
    public Animator anim;
    public Material mat;
    public Material deauflt;
    SpriteRenderer sprite;
    float groundedRadius = 0.2f;
    public LayerMask layerMask;
    UILabel labelCastle;
    [HideInInspector]
    public bool runState = false;
    [HideInInspector]
    public bool attackState = false;
    [HideInInspector]
    public bool facingRight = true;
    public static bool grounded = false;
    CameraFollow camera;
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
        // Enemies and the revive dialog reach this player through instancePlayer.
        instancePlayer = this;
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>();
        // Turns off collisions between layers 8 and 12 for the whole scene.
        Physics2D.IgnoreLayerCollision(8, 12, true);
        // Starting the timer at shootRate lets the first shot fire at once.
        shootCurrent = shootRate;
    }
    void Update()
    {
        // Speed is reset to 0 here and then set again by UpdateMovementHandlerUI from the axis
        // value.
        anim.SetFloat("Speed", Mathf.Abs(0));
        float dirHorizontal = Input.GetAxis("Horizontal");
        UpdateMovementHandlerUI(dirHorizontal);
        if (Input.GetKeyDown("space"))
        {
            JumpPlayer();
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            ShotBullet();
        }
        // The timer grows every frame, and ShotBullet spawns only once it reaches shootRate. At
        // 0.2 that allows at most five rockets a second.
        shootCurrent += Time.deltaTime;

    }
    public void PlayerDead()
    {
        // Dies only once health has dropped to 0 or below; callers subtract health first. A death
        // already under way is not started again.
        if (HandleProgressBarPlayer.valueProcess <= 0 && !IsInvoking("DelayLevelFail"))
        {
            anim.SetTrigger("Die");
            // The 1.5 s delay gives the Die animation time to play. Meanwhile speed 0 stops
            // horizontal movement and the on-screen controls are switched off.
            Invoke("DelayLevelFail", 1.5f);
            speed = 0;
            Singleton<GameManagers>.Instance.ButtonControl(false, 0);

        }
    }
    public void Revival(Vector3 pos)
    {
        anim.SetTrigger("Idle");
        // Health is refilled to the full bar and the slider is updated to match. Speed is set to 7
        // whatever its Inspector value was.
        HandleProgressBarPlayer.valueProcess = 1;
        HandleProgressBarPlayer.slider.value = HandleProgressBarPlayer.valueProcess;
        speed = 7;
        // Reactivates the object that DelayLevelFail switched off, and turns back on the camera
        // follow that a Dead-tag hit disables.
        this.gameObject.SetActive(true);
        transform.position = pos;
        camera.enabled = true;
    }
    void DelayLevelFail()
    {
        // Clearing the sprite hides the player before the fail dialog opens.
        GetComponent<SpriteRenderer>().sprite = null;
        DelegateManager.CallDialog(false);
        this.gameObject.SetActive(false);
    }
    void FixedUpdate()
    {
        // grounded is static, so every reader of PlayerControl.grounded sees this player's last
        // physics-step result: a circle of radius 0.2 at groundCheck tested against layerMask.
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundedRadius, layerMask);
        anim.SetBool("Ground", grounded);

    }
    public void ShotBullet()
    {
        // The Attack animation and sound run on every call; only the rocket spawn below is limited
        // by the rate check.
        anim.SetTrigger("Attack");
        if (AudioManager.instance != null)
        {
            AudioManager.instance.SoundPlayerAttack.play();
        }

        if (shootCurrent >= shootRate)
        {
            shootCurrent = 0;
            // A rocket is spawned only when typePlayer is false. When it is true, a shot just
            // resets the timer.
            if (typePlayer == false)
            {
                if (facingRight)
                {
                    Rigidbody2D rock = Instantiate(rocket, bullet.transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
                    // Rockets get speedB horizontally in the facing direction plus 5 upward. The
                    // leftward one is also rotated 180° about z.
                    rock.velocity = new Vector2(speedB, 5);
                }
                else
                {
                    Rigidbody2D rock = Instantiate(rocket, bullet.transform.position, Quaternion.Euler(new Vector3(0, 0, 180))) as Rigidbody2D;
                    rock.velocity = new Vector2(-speedB, 5);
                }

            }

        }
    }
    public void DelayIsTrigger()
    {
        // Makes every Collider2D on the player a trigger, so it stops colliding and only reports
        // overlaps.
        Collider2D[] cols = GetComponents<Collider2D>();

        foreach (Collider2D col in cols)
        {
            col.isTrigger = true;
        }
    }
    public void UpdateMovementHandlerUI(float direct)
    {
        anim.SetFloat("Speed", Mathf.Abs(direct));

        // Moves the transform directly, not through the Rigidbody2D. For example, direct 1 with
        // speed 7 and a 0.016 s frame moves about 0.11 units along transform.right.
        transform.position += transform.right * direct * speed * Time.deltaTime;
        runState = true;
        // Flips only when the input sign opposes the current facing; zero input keeps the facing
        // as it is.
        if (direct > 0 && !facingRight)//moveright
        {
            Flip();
        }
        else if (direct < 0 && facingRight)//moveleft
        {
            Flip();
        }
    }
    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        // Negating x scale mirrors the sprite, and facingRight records which way it now faces.
        transform.localScale = theScale;

    }
    public void JumpHandlerUI()
    {
        // Force is applied only when grounded. Clearing grounded at once stops a second call
        // before the next physics step from adding force again.
        if (grounded)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumpPower);
            grounded = false;
        }

    }
    public void JumpPlayer()
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.SoundJump.play();
        }
        // From the ground this jumps and arms doubleJump. In the air, an armed double jump fires
        // once and disarms it, so a third press does nothing until landing; the sound plays on
        // every press.
        if (grounded)
        {
            HandleJump(false, true);

        }
        else if (doubleJump)
        {
            HandleJump(false, false);
            SpecialEffect.Instance.DoubleEffect(transform.position);
        }

    }
    void HandleJump(bool isGround, bool dblJump)
    {
        anim.SetBool("Ground", isGround);
        // Zeroing the vertical velocity first gives every jump the same height, whether the body
        // was rising or falling.
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpPower));
        doubleJump = dblJump;
    }
    void HitMat()
    {
        sprite.material = deauflt;
    }
    public void HeathPlayer(float heath)
    {
        sprite.material = mat;
        Invoke("HitMat", 0.2f);
        // Subtracts directly from the bar, where 0.05 is a twentieth of full health. PlayerDead at
        // the end starts the death once the bar reaches 0.
        HandleProgressBarPlayer.valueProcess -= heath;
        HandleProgressBarPlayer.slider.value = HandleProgressBarPlayer.valueProcess;
        if (AudioManager.instance != null)
        {
            AudioManager.instance.SoundHurt.play();
        }
        PlayerDead();
    }
    public void EnergyPlayer()
    {
        // Adds 0.5, up to the full bar (1).
        if (HandleProgressBarPlayer.valueProcess < 1)
        {
            HandleProgressBarPlayer.valueProcess = Mathf.Min(1, HandleProgressBarPlayer.valueProcess + 0.5f);
            HandleProgressBarPlayer.slider.value = HandleProgressBarPlayer.valueProcess;
        }
    }
    /// <summary>
    /// Like HeathPlayer, but with a caller-chosen flash length and damage, no hurt sound and no
    /// death check. Callers invoke PlayerDead themselves where they need it.
    /// </summary>
    void HitMonster(float blink, float valueProgress)
    {
        sprite.material = mat;
        Invoke("HitMat", blink);
        HandleProgressBarPlayer.valueProcess -= valueProgress;
        HandleProgressBarPlayer.slider.value = HandleProgressBarPlayer.valueProcess;
    }
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Fire")
        {
            // Fire and bosses drain health on every physics step the player stays inside them:
            // 0.0005 per step from fire, 0.005 from a boss. At 50 steps a second, a boss takes a
            // quarter of the bar per second.
            HitMonster(0.005f, 0.0005f);
            PlayerDead();
        }
        if (coll.gameObject.tag == "Boss" || coll.gameObject.tag == "Boss2")
        {
            HitMonster(0.2f, 0.005f);
            PlayerDead();
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "ThungLan")
        {
            HeathPlayer(0.05f);
        }
        if (coll.gameObject.tag == "Dead")
        {
            // Touching a Dead object stops the camera follow and empties health, so PlayerDead
            // starts the death immediately.
            camera.enabled = false;
            HandleProgressBarPlayer.valueProcess = 0;
            HandleProgressBarPlayer.slider.value = HandleProgressBarPlayer.valueProcess;
            PlayerDead();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "bulletBoss")
        {
            HeathPlayer(0.05f);
        }
        if (other.gameObject.tag == "Dead")
        {
            camera.enabled = false;
            HandleProgressBarPlayer.valueProcess = 0;
            HandleProgressBarPlayer.slider.value = HandleProgressBarPlayer.valueProcess;
            PlayerDead();
        }
        if (other.gameObject.tag == "Fire")
        {
            // Entering fire costs 0.05 once, on top of the per-step drain in OnTriggerStay2D, and
            // checks for death only through that drain.
            HitMonster(0.2f, 0.05f);
        }
    }
}
