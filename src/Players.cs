/*
 * Auto-runner player. Each physics step it moves along transform.right at movementSpeed and
 * line-casts to groundCheck against the Ground layer. The result picks the Run or Jump state,
 * which sets the Jumping animator bool. Space jumps only from the ground. Falling below y -5 or
 * touching Water calls CallDialog(false), and reaching a Flag calls CallDialog(true).
 */
using UnityEngine;

public class Players : MonoBehaviour
{
    public float movementSpeed;
    public float jumpPower = 300f;
    public float jumpPower1 = 0;

    private bool dblJump = true;

    public Transform groundCheck;

    public Animator playerAnimator;
    public Rigidbody2D playerBody2D;
    public int jumpcount = 0;
    private int maxjumpcount = 1;
    public int score;
    GameControler gameControler;

    /// <summary>
    /// isGrounded is static, so it is shared by every Players instance and readable by other
    /// scripts.
    /// </summary>
    public static bool isGrounded = false;
    bool fellOut;

    private enum CharacterStates
    {
        Run,
        Jump
    }

    private CharacterStates currentCharacterState;

    void Awake()
    {
        playerAnimator = GetComponent<Animator>();
        playerBody2D = GetComponent<Rigidbody2D>();
        gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Log("jump button");
            UpdateJumpHandler();
        }
        // Falling below y -5 calls the fail dialog once.
        if (transform.position.y < -5 && !fellOut)
        {
            fellOut = true;
            DelegateManager.CallDialog(false);
        }
    }
    void LateUpdate()
    {
        if (isGrounded)
        {
            // jumpcount is refilled to maxjumpcount (1) after each frame spent on the ground.
            jumpcount = maxjumpcount;
        }
    }
    void FixedUpdate()
    {
        // Order matters here: ground is tested before the state is chosen, and the state is chosen
        // before the animator is set, so the animation reflects this step's ground test.
        UpdateMovementHandler();
        UpdateLandHandler();
        UpdateEnumStatesHandler();
        UpdateAnimationHandler();
    }
    void UpdateEnumStatesHandler()
    {
        if (isGrounded)
        {
            currentCharacterState = CharacterStates.Run;
        }
        else if (!isGrounded)
        {
            currentCharacterState = CharacterStates.Jump;
        }
    }
    void UpdateAnimationHandler()
    {
        if (currentCharacterState == CharacterStates.Run)
        {
            playerAnimator.SetBool("Jumping", false);
        }
        else if (currentCharacterState == CharacterStates.Jump)
        {
            playerAnimator.SetBool("Jumping", true);
        }
    }
    void UpdateLandHandler()
    {
        // Shifting 1 by the layer index turns the Ground layer into a mask. The cast runs from the
        // player's pivot to groundCheck.
        isGrounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
    }
    void UpdateMovementHandler()
    {
        // Moves the transform rather than the body, at a constant rate that does not depend on
        // input. For example, speed 5 in a 0.02 s step moves 0.1 units.
        transform.position += transform.right * movementSpeed * Time.deltaTime;

    }
    public void UpdateJumpHandler()
    {
        // The Jump trigger is set on every press, even when the ground test below refuses the
        // jump.
        playerAnimator.SetTrigger("Jump");
        if (isGrounded)
        {
            JumpNormal();
        }
    }
    void JumpNormal()
    {
        if (currentCharacterState == CharacterStates.Run)
        {
            jumpcount--;
            // AddForce uses the default Force mode and is applied once from Update, so jumpPower
            // must be large enough to lift the body, as the default 300 is meant to be.
            playerBody2D.AddForce(transform.up * jumpPower);
        }
    }
    void JumpAir()
    {
        jumpcount--;
        // Air jumps push with 40% of jumpPower1; with its default of 0 they add no force.
        playerBody2D.AddForce(transform.up * jumpPower1 * 0.4f);
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Obs")
        {
            Debug.Log("Dead");
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Water")
        {
            DelegateManager.CallDialog(false);
            SpecialEffect.Instance.WaterEffect(transform.position);
        }
        if (other.gameObject.tag == "Flag")
        {
            DelegateManager.CallDialog(true);
        }
    }

}
