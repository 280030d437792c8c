/*
 * Shows this Text for `seconds` in total, fading it over the final second and then removing it
 * through PhotonNetwork; for example, with seconds 5 the fade starts at 4.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FeedTextDestroy : MonoBehaviour
{
    public float seconds;
    private float dif;

    private void Start()
    {
         StartCoroutine(FadeAndDestroy());
    }

    private IEnumerator FadeAndDestroy()
    {
        yield return new WaitForSeconds(seconds - 1);
        GetComponent<Text>().CrossFadeAlpha(0.0f, 1f, false);
        yield return new WaitForSeconds(1);
        PhotonNetwork.Destroy(gameObject);
    }
}
