using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The story canvas's screens, texts, buttons, badges and portraits, set in the Inspector.
/// </summary>
public class UIHolder : PortraitHolder
{
    public Image blk;
    public Text GuiderText;
    public Text goldText;
    public Text DiamondsTxt;
    public GameObject ratePanel;
    public GameObject computerScreen;
    public GameObject marketScreen;
    public GameObject evoPanel;
    public GameObject regScreen;
    public Button runButton;

    [Header("Evolution")]
    public Button evolveBttn1;
    public Button evolveBttn2;
    public Button evolveBttn3;
    public Button evolveBttn4;
    public Button evolveBttn5;
    public Button evolveBttn6;

    [Header("Badges")]
    public Image Badge1;
    public Image Badge2;
    public Image Badge3;
    public Image Badge4;
    public Sprite RockBadge;
    public Sprite WaterBadge;
    public Sprite ElectricBadge;
    public Sprite GrassBadge;
}
