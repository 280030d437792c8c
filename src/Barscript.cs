using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Value / MaxValue as the fill of the Image on its object.
/// </summary>
public class Barscript : MonoBehaviour
{
    private float maxValue;
    private float current;

    public float MaxValue
    {
        get { return maxValue; }
        set { maxValue = value; Fill(); }
    }

    public float Value
    {
        get { return current; }
        set { current = value; Fill(); }
    }

    void Fill()
    {
        GetComponent<Image>().fillAmount = current / maxValue;
    }
}
