using UnityEngine;
using System.Collections;

public class JustDowner : MonoBehaviour {
    public Animator anim;
    public GameObject xpvar;
    public void P() {
        // Restarts the Downer animation from its first frame on every layer.
        anim.Play("Downer",-1, 0f);
        StartCoroutine(HideXPBar());
    }

    IEnumerator HideXPBar() {
        // With no bar assigned, falls back to an active object named "XPBar" and keeps it, as
        // Find cannot see it again while it is hidden.
        if(xpvar == null) {
            GameObject o = xpvar = GameObject.Find("XPBar");
            o.SetActive(false);
            // Hides the bar for 3 seconds, then shows it again.
            yield return new WaitForSeconds(3);
            o.SetActive(true);
        }
        else {
            xpvar.SetActive(false);
            yield return new WaitForSeconds(3);
            xpvar.SetActive(true);
        }
    }
}
