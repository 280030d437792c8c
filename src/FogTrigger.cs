/*
 * While a collider tagged Player is inside this trigger, global fog is on with this trigger's
 * colour and density; fog switches off when it leaves.
 */
using UnityEngine;

public class FogTrigger : MonoBehaviour
{
    public Color fogColor;
    public float density;

    private void Start()
    {
    }

    private void OnTriggerEnter(Collider c)
    {
        if(c.tag == "Player")
        {
            RenderSettings.fog = true;
            RenderSettings.fogColor = fogColor;
            RenderSettings.fogDensity = density;
        }
    }

    private void OnTriggerExit(Collider c)
    {
        if(c.tag == "Player")
        {
            RenderSettings.fog = false;
        }
    }
}
