using System.Collections;
using UnityEngine;

/// <summary>
/// A creature's health on its bar, taking a fixed damage per hit.
/// </summary>
public class CurrentHealth : MonoBehaviour
{
    public float health;
    public float damage;
    public Barscript bar;

    void Start()
    {
        bar.MaxValue = health;
        bar.Value = health;
    }

    public IEnumerator BodyDamage()
    {
        health = Mathf.Max(health - damage, 0);
        bar.Value = health;
        yield return null;
    }
}
