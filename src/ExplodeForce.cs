/*
 * On start, applies an explosion force to this object's own Rigidbody, centred on its position
 * with upward lift 3, if a Rigidbody is present.
 */
using UnityEngine;

public class ExplodeForce : MonoBehaviour {

    public float radius = 5.0f;
    public float power = 10.0f;

    void Start () {
        Vector3 explosionPos = transform.position;
        Rigidbody RB = GetComponent<Rigidbody>();
        if (RB != null)
            RB.AddExplosionForce (power, explosionPos, radius, 3.0f);
    }

    void Update () {}
}
