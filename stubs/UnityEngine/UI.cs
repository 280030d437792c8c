// Engine stand-in: the UI types the scripts use. Graphic.CrossFadeAlpha tweens the canvas
// renderer's alpha over game time; canvasRenderer.GetAlpha() reads it.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public float GetAlpha() => alpha;
        public void SetAlpha(float value) => alpha = value;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => (RectTransform)transform;

        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => Host.Fade(this, alpha, duration, ignoreTimeScale);
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        Image assigned;
        public bool interactable = true;

        /// <summary>The Image the button shows: the one assigned, else the one on its own object.</summary>
        public Image image { get => assigned ?? GetComponent<Image>(); set => assigned = value; }
    }

    public class Button : Selectable { }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
