/*
 * Drives a 2D player from input. Update reads the Action, Sprint and Jump buttons into flags, and
 * FixedUpdate turns those flags into Rigidbody2D velocity and forces, animator parameters, sprite
 * flipping and extra downward force while airborne. Single and double jumps are gated by grounded,
 * which this class never assigns itself; other code writes it through pGrounded. The Action button
 * starts a cooldown of actionTimerValue seconds and marks the DetectTriggerHolders child as
 * acting. While _action is true, touching an object that has a CharacteristicsHandler swaps first
 * characteristics with it.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    [HideInInspector] public bool facingRight = true;

    public bool jump;
    public AudioClip[] jumpClips;
    public bool doubleJump;
    public bool sprint;

    public float moveForce = 100f;
    public float jumpForce = 1000f;
    public float doubleJumpForce = 2000f;
    public float sprintForce = 10f;
    public float actionTimerValue = 1f;
    public float applyGravityForce = 50f;

    /// <summary>
    /// Grows by 2 on each airborne physics step and resets to 1 on the ground. It also scales the
    /// double-jump boost.
    /// </summary>
    private float applyGravity = 1f;
    private bool grounded;
    private bool wallJump;
    private bool hitLeft, hitRight;

    private bool canJump;

    private bool canDoubleJump = false;
    private bool doubleJumpDone = false;

    private bool jumpDone = false;

    private bool canSprint = false;



    [HideInInspector]
    public bool pGrounded
    {
        get
        {
            return grounded;
        }

        set
        {
            grounded = value;
        }
    }

    [HideInInspector]
    public bool pWallJump
    {
        get
        {
            return wallJump;
        }

        set
        {
            wallJump = value;
        }
    }

    private float h;
    private bool _action = false;
    /// <summary>
    /// Seconds left before Action can fire again.
    /// </summary>
    private float _actionTimer = 0;

    private bool _inSelectCharacMenu = false;

    void swapCharacteristics(Collision2D col)
    {
        CharacteristicsHandler targetHandler = null;
        CharacteristicsHandler playerHandler = null;

        // The assignment doubles as the test, because a missing Unity component converts to false.
        if ((targetHandler = col.gameObject.GetComponent<CharacteristicsHandler>()))
        {
            if (_action == true)
            {
                if ((playerHandler = GetComponent<CharacteristicsHandler>()) != null)
                {
                    // Exchanges the first characteristic of each side through playerHandler.
                    playerHandler.swapCharac(ref targetHandler, playerHandler.getFirstCharac(), targetHandler.getFirstCharac());
                }
            }
        }
    }

    void checkDoubleJump()
    {
        if (grounded == false)
        {
            if (doubleJump)
            {
                // Arming needs all of these: airborne, ability on, no queued jump, not falling, no
                // double jump yet, and a first jump already done.
                if (canDoubleJump == false && canJump == false)
                {
                    if (GetComponent<Rigidbody2D>().velocity.y >= 0)
                    {
                        if (doubleJumpDone == false)
                        {
                            if (jumpDone)
                            {
                                canDoubleJump = true;
                            }
                        }
                    }
                }
            }
        }
    }

    void resetStates()
    {
    }

    void makeDoubleJump()
    {
        if (canDoubleJump)
        {
            doubleJumpDone = true;
            // Boost grows with time in the air: after 10 airborne steps applyGravity is 21, so the
            // force is 2000 + 21*50 = 3050 with the defaults.
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, doubleJumpForce + applyGravity*applyGravityForce));

            canDoubleJump = false;
        }
    }

    void Awake()
    {
    }

    void Update()
    {
        //calcul l'action timer
        if (_actionTimer > 0)
        {
            // _action drops back to false during the cooldown, so it stays true only from the
            // press until the next Update.
            _actionTimer -= Time.deltaTime;
            _action = false;
        }
        else
        {
            if (Input.GetButton("Action"))
            {
                _actionTimer = actionTimerValue;
                _action = true;

                // The child stays marked until the cooldown has ended and Action is no longer
                // held.
                GetComponentInChildren<DetectTriggerHolders>().doingAction = true;
            }
            else
            {
                if (_action == false)
                {
                    GetComponentInChildren<DetectTriggerHolders>().doingAction = false;
                }
            }

        }

        //verifie si le joueur est sur le sol, et reset le applygrav
        if (grounded)
        {
            applyGravity = 1;
            jumpDone = false;
            doubleJumpDone = false;
        }

        // Sprint needs both the ability flag and a negative Sprint axis. canSprint is used up by
        // the next FixedUpdate.
        if (sprint && Input.GetAxis("Sprint") < 0)
        {
            canSprint = true;
        }
        else
        {
            GetComponent<Animator>().SetBool("RunMod", false);
        }

        //si le joueur appui sur jump, et s'il peut sauter
        if (Input.GetButtonDown("Jump"))
        {
            // A press on the ground queues the first jump, and a press in the air goes to
            // checkDoubleJump.
            if (jump)
            {
                if (grounded)
                {
                    canJump = true;
                }
                checkDoubleJump();
            }
        }
    }

    void FixedUpdate()
    {
        //pour le sprint
        float h = Input.GetAxis("Horizontal");
        GetComponent<Animator>().SetFloat("Speed", Mathf.Abs(h));
        if (canSprint)
        {
            if (h != 0f)
            {
                GetComponent<Animator>().SetBool("RunMod", true);
            }
            else
            {
                GetComponent<Animator>().SetBool("RunMod", false);
            }
            canSprint = false;
            // Sprint adds sprintForce to the speed: with the defaults and h=1 the speed is 110
            // instead of 100. Vertical velocity is kept.
            GetComponent<Rigidbody2D>().velocity = new Vector2((h) * (moveForce + sprintForce), GetComponent<Rigidbody2D>().velocity.y);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2((h) * moveForce, GetComponent<Rigidbody2D>().velocity.y);
        }

        //flip player
        if (h > 0 && !facingRight)
        {
            Flip();
        }
        else if (h < 0 && facingRight)
        {
            Flip();
        }

        //applique la gravite
        if (!grounded)
        {
            // The applied force runs 3, 5, 7 and so on up to 201, then stops until grounded resets
            // applyGravity to 1.
            if (applyGravity < 200)
            {
                applyGravity += 2f;
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -applyGravity));
            }
        }

        //Saut
        if (canJump)
        {
            // jumpDone limits this to one first jump per landing, and it is also what lets the
            // double jump arm.
            if (doubleJumpDone == false && jumpDone == false)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
                canJump = false;
                jumpDone = true;
            }
        }

        //double saut si le joueur peut le faire
        makeDoubleJump();

        //reset tout
        resetStates();
    }

    void Flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        swapCharacteristics(col);
    }

    /// <summary>
    /// Stay also triggers the swap, so an object already in contact when Action is pressed gets
    /// swapped too.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        swapCharacteristics(col);
    }
}
