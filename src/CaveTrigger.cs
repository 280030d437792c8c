/*
 * Teleports the player to GoToSpot behind a black fade when a Player-tagged collider enters this
 * trigger, with joystick input off during the move.
 */
using System.Collections;
using UnityEngine;

public class CaveTrigger : MonoBehaviour
{
    private UIHolder ui;
    private Player_Story p;
    public Transform GoToSpot;

    private void Start()
    {
        ui = FindObjectOfType<UIHolder>();
        p = FindObjectOfType<Player_Story>();
    }

    private void OnTriggerEnter(Collider c)
    {
        if (c.tag == "Player")
        {
            StartCoroutine(Teleport(c.transform));
        }
    }

    IEnumerator Teleport(Transform c)
    {
        ui.blk.color = Color.black;
        ui.blk.CrossFadeAlpha(1, 0.5f, false);

        p.UJ.enabled = false;
        // Moving only after the 0.5 second fade-in keeps the jump hidden behind the black overlay.
        yield return new WaitForSeconds(0.5f);
        c.position = GoToSpot.position;
        c.rotation = GoToSpot.rotation;

        ui.blk.CrossFadeAlpha(0, 0.5f, false);

        p.UJ.enabled = true;
        // Resetting and recentering both joystick rects clears any drag held before the teleport.
        p.UJ.ResetJoystick();
        p.UJ.joystick.anchoredPosition = Vector2.zero;
        p.UJ.joystick.anchoredPosition3D = Vector3.zero;
        p.UJ.joystickBase.anchoredPosition = Vector2.zero;
        p.UJ.joystickBase.anchoredPosition3D = Vector3.zero;
    }
}
