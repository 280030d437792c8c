/*
 * Shows the parent Trainer's name and phrase in the guider text while a Player-tagged collider is
 * inside this trigger, hiding it on exit.
 */
using UnityEngine;

public class LoseTrigger : MonoBehaviour
{
    Trainer t;
    UIHolder ui;
    Manager M;

    Audio_Story aS;

    void Awake()
    {
        t = this.GetComponentInParent<Trainer>();
        ui = FindObjectOfType<UIHolder>();
        M = FindObjectOfType<Manager>();
        aS = FindObjectOfType<Audio_Story>();
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            ui.GuiderText.gameObject.SetActive(true);
            ui.GuiderText.text = t.Name + " : " + t.SaltyPhrase;
            // Integer Random.Range excludes the upper bound, so 4 clips give an index of 0 to 3.
            M.SFX.PlayOneShot(aS.voices[Random.Range(0,aS.voices.Length)]);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            ui.GuiderText.gameObject.SetActive(false);
        }
    }

}
