/*
 * Sets the Animator's Fly flag once at start.
 */
using UnityEngine;

public class JustFly : MonoBehaviour
{
    void Start ()
    {
        GetComponent<Animator>().SetBool("Fly", true);
    }

    void Update ()
    {
    }
}
