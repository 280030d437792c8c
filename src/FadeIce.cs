/*
 * Fades this renderer's material to transparent by lowering alpha from 1 at fadeSpeed per second
 * while keeping its original RGB, so fadeSpeed 0.5 takes two seconds. Renderer.material gives this
 * object its own material copy, so other objects sharing the material do not fade.
 */
using System.Collections;
using UnityEngine;

public class FadeIce : MonoBehaviour
{
    private Material m_Material;
    private Color m_Color;

    [Range(0.1f, 1f)]
    public float fadeSpeed = 1f;
    public Color fadeColor = new Color(0f, 0f, 0f, 0f);

    private void Start()
    {
        m_Material = GetComponent<Renderer>().material;
        m_Color = m_Material.color;
        StartCoroutine(AlphaFade());
    }

    private IEnumerator AlphaFade()
    {
        float alpha = 1;
        while(alpha > 0.0f)
        {
            alpha -= fadeSpeed * Time.deltaTime;
            m_Material.color = new Color(m_Color.r, m_Color.g, m_Color.b, alpha);
            yield return null;
        }
    }
}
