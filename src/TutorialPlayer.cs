using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial's player. It drives NewAnim's steps as the player does each one: looking at the
/// bellsprout, throwing the ball, walking to the professor and choosing a partner.
/// </summary>
public class TutorialPlayer : MonoBehaviour
{
    NewAnim na;
    bool metOak;
    string choice;

    void Awake()
    {
        na = FindObjectOfType<NewAnim>();
    }

    /// <summary>
    /// Waits until the bellsprout is in front of the player, then shows the ball button.
    /// </summary>
    public IEnumerator StartLooking()
    {
        while (Vector3.Dot(transform.forward, (na.bellsprout.transform.position - transform.position).normalized) < 0.9f)
        {
            yield return null;
        }
        yield return na.Continue();
    }

    /// <summary>
    /// The ball button.
    /// </summary>
    public void ThrowBall()
    {
        na.StartCoroutine("Continue2");
    }

    /// <summary>
    /// The professor's trigger counts once the walk prompt and joystick are up.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject == na.oak && na.joystick.activeInHierarchy && !metOak)
        {
            metOak = true;
            na.StartCoroutine("Continue3");
        }
    }

    public IEnumerator ChoosePKM()
    {
        na.uisqui.SetActive(true);
        na.uichar.SetActive(true);
        na.uibul.SetActive(true);
        while (choice == null)
        {
            yield return null;
        }
        na.uisqui.SetActive(false);
        na.uichar.SetActive(false);
        na.uibul.SetActive(false);
        PlayerPrefs.SetString("Slot1", choice);
        ZPlayerPrefs.SetInt(choice + "Level", 5);
        ZPlayerPrefs.SetFloat(choice + "Health", PokemonStats.MaxHealth(choice, 5));
        na.StartCoroutine("Continue4");
    }

    /// <summary>
    /// The partner buttons, each with its creature's name.
    /// </summary>
    public void Choose(string pokemon)
    {
        choice = pokemon;
    }
}
