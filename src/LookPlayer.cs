/*
 * Turns this object to face the object tagged Player whenever it is within 10 units, starting one
 * second after Start; checked every physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LookPlayer : MonoBehaviour
{
    Transform t;
    Transform tt;
    bool look = false;

    IEnumerator Start()
    {
        t = GameObject.FindWithTag("Player").transform;
        tt = this.transform;

        yield return new WaitForSeconds(1);
        look = true;
    }

    private void FixedUpdate()
    {
        if (look && Vector3.Distance(tt.position,t.position) < 10)
        {
            transform.LookAt(t);
        }

    }


}
