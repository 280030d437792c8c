/*
 * Loops a fireworks display made of child objects. Start caches the children and hides them all.
 * UpdateFireWorks then picks three different children at random and switches them on 1.5 seconds
 * apart. It switches them off in the same order and then restarts itself.
 */
using UnityEngine;
using System.Collections;

public class FireworkAssembly : MonoBehaviour {
    private Transform[] fireworks;

    public AudioSource a;

    void Start () {
        fireworks = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++) {
            fireworks[i] = transform.GetChild(i);
        }
        foreach (Transform child in transform)
            child.gameObject.SetActive(false);
        StartCoroutine(UpdateFireWorks());
    }

    private IEnumerator UpdateFireWorks() {
        // Needs at least three children, so that the redraw loops can find three distinct indices.
        int r = UnityEngine.Random.Range(0, transform.childCount);
        int r1 = UnityEngine.Random.Range(0, transform.childCount);
        int r2 = UnityEngine.Random.Range(0, transform.childCount);
        while (r1 == r) {
            r1 = UnityEngine.Random.Range(0, transform.childCount);
        }
        while (r2 == r1 || r2 == r) {
            r2 = UnityEngine.Random.Range(0, transform.childCount);
        }
        Transform T = fireworks[r];
        Transform T1 = fireworks[r1];
        Transform T2 = fireworks[r2];
        T.gameObject.SetActive(true);
        // One cycle lasts 9 seconds: switch-ons at 0, 1.5 and 3, switch-offs at 4.5, 6 and 7.5,
        // and a restart at 9.
        yield return new WaitForSeconds(1.5f);
        T1.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        T2.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        T.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        T1.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        T2.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        // Starts a fresh coroutine that redraws all three indices; the current coroutine ends
        // here.
        StartCoroutine(UpdateFireWorks());
    }
}
