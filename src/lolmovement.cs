using UnityEngine;

/// <summary>
/// Moves this object on the XZ plane from the "Movement" joystick, scaled by its dominant axis.
/// </summary>
public class lolmovement : MonoBehaviour {
    Transform myTransform;											// Stores the top down player's Transform
    public float Speed = 0.1f;										// Public variable for player speed

    // Use this for initialization
    void Start () {
        myTransform = GetComponent<Transform>();					// Stores player Transform
    }
    
    void FixedUpdate () {
        Vector2 Movement = UltimateJoystick.GetPosition("Movement");				// Movement Joystick

        // Movement
        if (Movement != Vector2.zero)															// If Joystick position is not 0
        {
            // Joystick Y maps to world Z, so up on the stick moves forward.
            Vector3 MovementV3 = new Vector3(Movement.x, 0, Movement.y);						// Create a Vector using the values from Joystick
            // Absolute values pick the dominant axis regardless of sign.
            Vector2 inputVector = new Vector2(Mathf.Abs(Movement.x), Mathf.Abs(Movement.y));    // Calculates the Movement Vector

            // Both branches below scale the same way; the direction's sign already lives in
            // MovementV3.
            if (inputVector.y > inputVector.x)    // Calculates the Joystick Direction
            {
                if (Movement.y > 0)  // Up
                {
                    // Scales by the dominant magnitude, so output grows with its square: input (0,
                    // 0.5) with Speed 0.1 moves 0.025 per step.
                    MovementV3 *= Speed * inputVector.y;   // Gets the player's speed
                }
                else  // Down
                {
                    MovementV3 *= Speed * inputVector.y;   
                }
            }
            else    // Left or Right
            {
                MovementV3 *= Speed * inputVector.x;
            }
            // Translate uses local space, so movement follows this object's rotation.
            myTransform.Translate(MovementV3);      // Moves the player based on joystick inputs
        }
    }
}
