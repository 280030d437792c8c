/*
 * On enable, fades this object's Image to fully transparent over one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    private Image i;
    private void OnEnable()
    {
        i = GetComponent<Image>();
        i.CrossFadeAlpha(0, 1, false);
    }
}
