using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team panel's six portraits, kept in step with the story team.
/// </summary>
public class PanelSync : MonoBehaviour
{
    public Image I1;
    public Image I2;
    public Image I3;
    public Image I4;
    public Image I5;
    public Image I6;
    Player_Story p;
    UIHolder ui;

    void Awake()
    {
        p = FindObjectOfType<Player_Story>();
        ui = FindObjectOfType<UIHolder>();
    }

    void Start()
    {
        Check();
    }

    /// <summary>
    /// A slot whose creature has no portrait keeps the image it had, as SwitchPanel does.
    /// </summary>
    public void Check()
    {
        Show(I1, p.Slot1);
        Show(I2, p.Slot2);
        Show(I3, p.Slot3);
        Show(I4, p.Slot4);
        Show(I5, p.Slot5);
        Show(I6, p.Slot6);
    }

    void Show(Image i, string pokemon)
    {
        Sprite s = ui.Portrait(pokemon);
        if (s != null)
        {
            i.sprite = s;
        }
    }
}
