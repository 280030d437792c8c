/*
 * Moves any collider tagged Player that enters this trigger to the world position spot.
 */
using UnityEngine;

public class InstantTransport : MonoBehaviour {
    public Vector3 spot;
	void OnTriggerEnter(Collider c) {
        if(c.tag == "Player") {
            c.transform.position = spot;
        }
	}
}
