using UnityEngine.UI;
using UnityEngine;

public class FPS : MonoBehaviour
{

    private float deltaTime = 0.0f;
    public Text t;

    void Update()
    {
        // Exponential moving average of frame time with 10% weight on each new frame; shows
        // its inverse, frames per second.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        t.text = (1f / deltaTime).ToString();
    }
}
