/*
 * Moves the player, aims the gun and runs a dodge roll as a two-state machine. In the normal
 * state, Update reads raw axis input, the mouse world position and the "Mouse X"/"Mouse Y" axes.
 * On Fire2 it switches to rolling, using the current movement as the direction. While rolling, it
 * decays the roll speed each frame until the speed falls below a floor. FixedUpdate applies the
 * current state: normal moves with MovePosition and points the gun, while rolling sets the
 * velocity and spawns dash effects.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{
    public float rollSpeed = 30f;
    public Rigidbody2D rb;
    public Rigidbody2D gun;
    public Camera cam;
    Vector2 movement;
    Vector2 mousePos;
    Vector2 joystickPos;
    public static float moveSpeed = 10f;
    public static Vector2 lookDir;
    public static Vector2 lookDirJoystick;
    public static bool controllerOn = false;
    float joystickX;
    float joystickY;
    Animator anim;
    public float movX;
    public float movY;
    private Transform aimTransform;
    public float offset;
    float maxRollSpeed;
    public Vector2 rollDir;
    public Vector2 moveDir;
    private State state;
    SpriteRenderer gunSprite;
    public GameObject dashEffect;
    public GameObject dustEffect;
    private GameObject effect;


    private enum State
    {
        normal,
        rolling,
    }

    private void Awake()
    {
        aimTransform = transform.Find("Aim");
        state = State.normal;
    }
    private void Start()
    {
        gunSprite = gun.GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        // maxRollSpeed keeps the Inspector value, because rollSpeed itself decays during each roll
        // and is reset from this value when the next roll starts.
        maxRollSpeed = rollSpeed;
    }
    private void Update()
    {
        switch (state)
        {
            case State.normal:
                movement.x = Input.GetAxisRaw("Horizontal");
                movX = Input.GetAxisRaw("Horizontal");
                movement.y = Input.GetAxisRaw("Vertical");
                movY = Input.GetAxisRaw("Vertical");
                mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
                joystickX = Input.GetAxis("Mouse X");
                joystickY = Input.GetAxis("Mouse Y");
                joystickPos = new Vector2(joystickX, joystickY);
                if(movX != 0.0f || movY != 0.0f)
                {
                    anim.SetBool("isRunning", true);
                }
                else
                {
                    anim.SetBool("isRunning", false);
                }
                if (Input.GetButtonDown("Fire2"))
                {
                    gunSprite.enabled = false;
                    // Rolling with no movement input gives rollDir (0,0), so the velocity stays
                    // zero and the player holds still until the roll ends.
                    rollDir = movement;
                    rollSpeed = maxRollSpeed;
                    state = State.rolling;
                }
                break;
            case State.rolling:


                float rollSpeedDropMultiplier = 5f; //this one can be adjusted
                // The decay is exponential. At 60 fps each frame removes 5/60 of the current
                // speed, so 30 drops below the 15 floor after about 8 frames (30 × (11/12)^8 ≈
                // 14.96).
                rollSpeed -= rollSpeed * rollSpeedDropMultiplier * Time.deltaTime;

                float rollSpeedMinimum = 15f; //this one is minimum speed
                if (rollSpeed < rollSpeedMinimum)
                {
                    effect = Instantiate(dustEffect, transform.position, Quaternion.identity);
                    Destroy(effect, .5f);
                    state = State.normal;
                }
                break;
        

        }

    }

    private void FixedUpdate()
    {
        switch (state)
        {
            case State.normal:
                rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
                Vector2 location = rb.transform.position;
                gun.position = location;
                // mousePos is refreshed only in Update's normal state, so the aim uses the most
                // recent cursor position read there.
                lookDir = mousePos - gun.position;
                lookDirJoystick = joystickPos;
               if(controllerOn == true)
                {
                    // Atan2 gives the vector's angle in radians, which is converted to degrees for
                    // Rigidbody2D.rotation; a stick at (0,1) gives 90.
                    float angle = Mathf.Atan2(lookDirJoystick.y, lookDirJoystick.x) * Mathf.Rad2Deg;
                    gun.rotation = angle;
                }
               else
                {
                    float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
                    gun.rotation = angle;
                }
                // This shows the gun again after a roll hid it.
                gunSprite.enabled = true;
                break;
            case State.rolling:
                effect = Instantiate(dashEffect, transform.position, Quaternion.identity);
                Destroy(effect, .3f);
                rb.velocity = rollDir * rollSpeed;
                break;
        }

    }

}
