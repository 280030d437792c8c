/*
 * Moves a character from an on-screen joystick each physics step and sets the Idle and Walk
 * animator flags. After moving, FixedUpdate refreshes the grounded flag that PlayerJump reads. Run
 * toggles Speed and recolours the run button found through UIHolder. Stop disables the component;
 * OnEnable lets it walk again when re-enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class FirstPersonController : MonoBehaviour
{
    private UIHolder ui;
    private Transform myTransform;
    private Rigidbody myRigidbody;
    /// <summary>
    /// Set by PlayerJumpCheck every FixedUpdate; PlayerJump only acts while this is true.
    /// </summary>
    private bool isGrounded;
    public bool running;
    public bool canWalk;
    public Animator anim;

    public string moveJoystickName = "Movement";
    public float Speed = 0.1f;

    private void Start()
    {
        myTransform = GetComponent<Transform>();
        myRigidbody = GetComponent<Rigidbody>();
        ui = FindObjectOfType<UIHolder>();
        running = false;
    }

    private void OnEnable()
    {
        canWalk = true;
    }

    private void FixedUpdate()
    {
        if (UltimateJoystick.GetPosition(moveJoystickName) != Vector2.zero)
        {
            if (canWalk)
            {
                // Joystick x becomes local sideways motion and joystick y becomes forward motion;
                // height stays 0.
                Vector3 _directionForward = new Vector3(
                        UltimateJoystick.GetPosition(moveJoystickName).x,
                        0, UltimateJoystick.GetPosition(moveJoystickName).y);

                Vector2 inputVector = new Vector2( //Valeurs abolues pour ne pas avoir de resultat negatif
                    Mathf.Abs( UltimateJoystick.GetPosition(moveJoystickName).x),
                    Mathf.Abs( UltimateJoystick.GetPosition(moveJoystickName).y)
                    );

                anim.SetBool("Idle", false);
                anim.SetBool("Walk", true);
                // Scales by the larger absolute axis: joystick (0.3, 0.8) at Speed 0.1 scales
                // (0.3, 0, 0.8) by 0.08, giving (0.024, 0, 0.064) per step.
                if (inputVector.y > inputVector.x)
                {
                    if (UltimateJoystick.GetPosition(moveJoystickName).y > 0)
                    {
                        _directionForward *= Speed * inputVector.y;
                    }
                    else
                    {
                        _directionForward *= Speed * inputVector.y;
                    }
                }
                else
                {
                    _directionForward *= Speed * inputVector.x;
                }
                // Translate works in local space, so movement follows the character's facing
                // rather than the world axes.
                myTransform.Translate(_directionForward);
            }
        }
        else
        {
            anim.SetBool("Idle", true);
            anim.SetBool("Walk", false);
        }
        // Runs with or without input, so isGrounded stays current.
        PlayerJumpCheck();
    }

    public void Stop()
    {
        canWalk = false;
        anim.SetBool("Idle", true);
        anim.SetBool("Walk", false);
        enabled = false;
    }

    public void Run()
    {
        running = !running;
        if(running)
        {
            Speed = 0.2f;
            ui.runButton.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(70, 255, 255, 255);
        }
        else
        {
            Speed = 0.11f;
            ui.runButton.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    public void Bike()
    {
        // Only clears the flag; Speed and the button colour keep their last values, so the next
        // Run switches to the 0.2 speed.
        running = false;
    }

    private void PlayerJumpCheck()
    {
        // A ray from the pivot straight down that hits something within 1.1 units counts as
        // grounded.
        Ray ray = new Ray(myTransform.position, Vector3.down);
        if(Physics.Raycast(ray, 1.1f))
        {
            if(!isGrounded)
            {
                isGrounded = true;
            }
        }
        else
        {
            isGrounded = false;
        }
    }

    public void PlayerJump()
    {
        if(isGrounded)
        {
            // Replaces the whole velocity, so any horizontal Rigidbody velocity is zeroed on a
            // jump.
            Vector3 velocity = new Vector3(0, 5, 0);
            myRigidbody.velocity = velocity;
        }
    }
}
