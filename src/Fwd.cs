/*
 * Moves the object every physics step along one local axis chosen by Z, at speed units per second.
 */
using UnityEngine;

public class Fwd : MonoBehaviour {
    public Aziz Z;
    public float speed;
	void FixedUpdate () {
        switch (Z) {
            case Aziz.forward:
               // Time.deltaTime read inside FixedUpdate returns the fixed timestep, so the speed
               // stays frame-rate independent.
               transform.Translate(Vector3.forward * speed * Time.deltaTime);
            break;

            case Aziz.left:
               transform.Translate(Vector3.left * speed * Time.deltaTime);
            break;

            case Aziz.right:
               transform.Translate(Vector3.right * speed *  Time.deltaTime);
            break;

            case Aziz.back:
               transform.Translate(Vector3.back * speed * Time.deltaTime);
            break;
        }
	}

    /// <summary>
    /// Selects which local direction FixedUpdate moves along.
    /// </summary>
    public enum Aziz { forward, back, right, left }
}
