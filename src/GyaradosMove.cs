/*
 * Moves the object forward continuously and turns it a further 90 degrees left every few seconds.
 * RandomMovement waits, lowers nextAngle by 90 and calls Turn. Turn sets the target heading,
 * enables rotation for 2 seconds and schedules the next RandomMovement 5 seconds later.
 */
using System.Collections;
using UnityEngine;

public class GyaradosMove : MonoBehaviour
{
    public float speed;
    public bool b = false;
    private float dir;
    int holder = 0;
    /// <summary>
    /// The first turn aims at -180 degrees, then -270, -360 and so on.
    /// </summary>
    float nextAngle = -90;


    private void OnEnable()
    {
        StartCoroutine(RandomMovement(3));
    }

    private void FixedUpdate()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        if (b)
        {
            Quaternion newRotation = Quaternion.AngleAxis(dir, Vector3.up);
            // Blends a fraction of the remaining angle each step, so the turn eases out while b
            // stays true.
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 1 * Time.deltaTime);
        }
    }

    IEnumerator RandomMovement(int t)
    {
        yield return new WaitForSeconds(t);
        nextAngle -= 90;
        Turn();
    }

    private void Turn()
    {
        dir = nextAngle;
        b = true;
        Invoke("StopTurning", 2);
        StartCoroutine(RandomMovement(5));
    }

    void StopTurning()
    {
        b = false;
    }

    IEnumerator ChangeRotation(float goalRotation)
    {
        while(transform.rotation.y != goalRotation)
        {
            Quaternion newRotation = Quaternion.AngleAxis(goalRotation, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 0.7f * Time.deltaTime);
            yield return null;
        }
        print("not turning");
    }
}
