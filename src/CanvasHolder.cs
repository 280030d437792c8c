/*
 * Drives the overworld canvas: repel item counts, the bike button, the repel countdown bar and two
 * animated side panels. Using a repel spends one stored item and sets the player's RepelTime and
 * the bar's maximum. Update then tracks the countdown until it ends, plays the fade-out animation
 * and hides the status after a second. Purchases are heard through the IAP success event while the
 * object is enabled, and a bike purchase closes the bike screen and shows the button.
 */
using SIS;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CanvasHolder : MonoBehaviour
{
    public AudioSource a;
    public AudioClip spray;
    [Header("Text")]
    public Text RepelText;
    public Text SRepelText;
    public Text QRepelText;

    [Header("UI")]
    public GameObject Invetory;

    public GameObject RepelStatus;
    public GameObject BikeScreen;
    public GameObject StorePanel;
    public Button bikeButton;
    public Image RepelIMG;
    public Image RepelBar;

    public Sprite RepelS;
    public Sprite SRepelS;
    public Sprite QRepelS;

    [Header("Panels")]
    public Animator BadgePanel;

    public Animator PokemonPanel;
    private Player_Story P;
    private UIHolder ui;
    /// <summary>
    /// Full duration of the active repel and the divisor for the bar fill. It is set only in
    /// UseRepel.
    /// </summary>
    private float maxRepelTime;
    private int l;
    /// <summary>
    /// Open state of the badge (h) and Pokémon (g) panels, 0 for closed and 1 for open. Each toggle
    /// flips it and plays the matching clip.
    /// </summary>
    private int h = 0, g = 0;
    /// <summary>
    /// True while a repel is counting down, so the fade-out runs once per repel when RepelTime
    /// reaches zero.
    /// </summary>
    private bool repel;

    private IEnumerator RepelOff()
    {
        yield return new WaitForSeconds(1);
        RepelStatus.SetActive(false);
    }

    private void Awake()
    {
        P = FindObjectOfType<Player_Story>();
        l = PlayerPrefs.GetInt("Language");

        ui = GetComponent<UIHolder>();
    }

    private void OnEnable()
    {
        CheckInventory();
        // Subscribed here and removed in OnDisable, so the handler is attached once per enable and
        // is not left on the static event after disable.
        IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
        ui.goldText.text = DBManager.GetFunds("Gold").ToString();
        ui.DiamondsTxt.text = DBManager.GetFunds("Diamonds").ToString();
    }

    private void OnDisable()
    {
        IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
    }

    public void CheckInventory()
    {
        RepelText.text = "x " + DBManager.GetPlayerData("repel").AsInt;
        SRepelText.text = "x " + DBManager.GetPlayerData("srepel").AsInt;
        QRepelText.text = "x " + DBManager.GetPlayerData("qrepel").AsInt;

        if (DBManager.isPurchased("bike"))
        {
            bikeButton.gameObject.SetActive(true);
        }
        else
        {
            bikeButton.gameObject.SetActive(false);
        }
    }

    public void BuyBike()
    {
        IAPManager.PurchaseProduct("bike");
    }

    private void Update()
    {
        if (RepelStatus.gameObject.activeInHierarchy && RepelBar.fillAmount != P.RepelTime)
        {
            // The fill is the remaining fraction, so 30 left of a 60 repel gives 0.5.
            RepelBar.fillAmount = P.RepelTime / maxRepelTime;
        }
        if (P.RepelTime > 0)
        {
            repel = true;
        }
        // This is the edge from active to expired. Clearing the flag first keeps the animation and
        // the RepelOff coroutine from restarting every frame.
        if (repel && P.RepelTime <= 0)
        {
            repel = false;
            RepelStatus.GetComponent<Animator>().Play("RepelOut", -1, 0);
            StartCoroutine(RepelOff());
        }
    }

    /// <summary>
    /// i picks the repel kind: 1 gives 60, 2 gives 20 and 3 gives 240 units of RepelTime. Nothing
    /// is spent when the stored count is zero or a repel is still running. Otherwise the count
    /// drops by one, the inventory closes and the joystick reappears.
    /// </summary>
    public void UseRepel(int i)
    {
        if (i == 1)
        {
            int R = DBManager.GetPlayerData("repel").AsInt;
            if (R > 0 && P.RepelTime <= 0)
            {
                DBManager.SetPlayerData("repel", new SimpleJSON.JSONData(R - 1));
                RepelStatus.SetActive(true);
                RepelIMG.sprite = RepelS;
                Invetory.SetActive(false);
                P.RepelTime = 60;
                maxRepelTime = 60;
                FindObjectOfType<Manager>().LJoystick.SetActive(true);
                repel = true;
                a.PlayOneShot(spray);
            }
        }
        if (i == 2)
        {
            int SR = DBManager.GetPlayerData("srepel").AsInt;
            if (SR > 0 && P.RepelTime <= 0)
            {
                DBManager.SetPlayerData("srepel", new SimpleJSON.JSONData(SR - 1));
                RepelStatus.SetActive(true);
                RepelIMG.sprite = SRepelS;
                Invetory.SetActive(false);
                FindObjectOfType<Manager>().LJoystick.SetActive(true);
                maxRepelTime = 20;
                P.RepelTime = 20;
                repel = true;
                a.PlayOneShot(spray);
            }
        }
        if (i == 3)
        {
            int QR = DBManager.GetPlayerData("qrepel").AsInt;

            if (QR > 0 && P.RepelTime <= 0)
            {
                DBManager.SetPlayerData("qrepel", new SimpleJSON.JSONData(QR - 1));
                FindObjectOfType<Manager>().LJoystick.SetActive(true);
                RepelStatus.SetActive(true);
                RepelIMG.sprite = QRepelS;
                Invetory.SetActive(false);
                maxRepelTime = 240;
                P.RepelTime = 240;
                repel = true;
                a.PlayOneShot(spray);
            }
        }
        // Runs even when nothing was used, so the labels always match the stored counts.
        CheckInventory();
    }

    public void BadgePanelToggle()
    {
        if (h == 0)
        {
            h = 1;
            BadgePanel.Play("BadgeOpen");
        }
        else
        {
            h = 0;
            BadgePanel.Play("BadgeClose");
        }
    }

    public void PokemonPanelToggle()
    {
        if (g == 0)
        {
            g = 1;
            PokemonPanel.Play("PPOpen");
        }
        else
        {
            g = 0;
            PokemonPanel.Play("PPClose");
        }
    }

    public void HandleSuccessfulPurchase(string id)
    {
        switch (id)
        {
            case "bike":
                BikeScreen.SetActive(false);
                bikeButton.gameObject.SetActive(true);
                break;
        }
    }
}
