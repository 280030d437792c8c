/*
 * Drives the main menu. It fades a full-screen black Image out on entry and back in before
 * leaving, keeps the gold and diamond labels in step with DBManager, and turns public menu actions
 * into scene loads. A load goes through LoadingScreen with a scene name or through Loader.Load
 * after a fade. OnEnable drops any Photon connection and subscribes to daily-reward and IAP
 * events. The IAP handlers stay subscribed until a scene-leaving method removes them. CScene picks
 * the episode that LoadScene later opens.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SIS;
using AdColony;
using UnityEngine.Purchasing;
using ExitGames.Client.Photon;

public class MenuManager : MonoBehaviour {

    /// <summary>
    /// Read only by Open; nothing in this class assigns it.
    /// </summary>
    public bool noInternet;
    public AudioSource a;
    public Button NewGame;
    public Button Continue;
    public GameObject LoadingScreen;
    public GameObject RegularScreen;
    public GameObject MultiplayerScreen;
    public GameObject DailyReward;
    public GameObject Coins;
    public GameObject DiamondNotif;
    public GameObject TutorialNotif;
    public GameObject ThirdEpPanel;
    public Image blk;
    public Image BackGroundSpinner;
    public Image StarterPKM;
    public Image cursor;
    public InputField nameText;
    public Text goldText;
    public Text diamondsTxt;
    public Text InternetTxt;
    public Sprite charmander;
    public Sprite squirtle;
    public Sprite bulbasaur;
    public AudioClip hit;
    public AudioClip cash;
    public AudioClip failure;
    public AudioClip purchase;
    public Animator InternetAnim;
    public float colorSpeed;
    /// <summary>
    /// PlayerPrefs key shared with MenuLanguage, which reads it to pick label strings.
    /// </summary>
    public const string Language = "Language";
    /// <summary>
    /// Episode key that LoadScene hands to Loadit. It stays "1" until CScene changes it.
    /// </summary>
    string CurrentScene = "1";
    string CurrentCharacter;
    /// <summary>
    /// Set while a ChangeSpinnerColor loop runs, so a second request that arrives mid-fade is
    /// dropped rather than queued.
    /// </summary>
    bool color_changing;

	// Use this for initialization

    void Awake()
    {
        // An inactive overlay is switched on and snapped to opaque before the fade, so the menu
        // fades in from black over 1 second.
        if (blk.gameObject.activeInHierarchy == false)
        {
            blk.gameObject.SetActive(true);
            // A duration of 0 applies the alpha at once, so the 1-second fade below starts fully
            // opaque.
            blk.CrossFadeAlpha(1, 0, false);
            blk.CrossFadeAlpha(0, 1f, false);
        }
        else
        {
            blk.CrossFadeAlpha(0, 1f, false);
        }

    }

    /// <summary>
    /// The first launch shows the tutorial notice and grants 5 gold after 6 seconds; the flag is
    /// saved with the gold, so leaving early grants it on the next launch instead.
    /// </summary>
    IEnumerator Start()
    {

        // On first launch, everything after this block waits behind the 6-second delay, including
        // the repeating currency refresh and the ad request.
        if(PlayerPrefs.GetInt("Safe") == 0)
        {
            TutorialNotif.SetActive(true);
            yield return new WaitForSeconds(6f);
            DBManager.IncreaseFunds("Gold", 5);
            PlayerPrefs.SetInt("Safe", 1);
            UpdateCurrency();
        }

        // Gold and diamonds are refreshed every 2 seconds.
        InvokeRepeating("UpdateCurrency", 0, 2f);
        Application.targetFrameRate = 60;
        // The NoAds object is looked up by name, so it must be active for GameObject.Find to
        // return it. Otherwise an interstitial is requested, and RequestAd repeats the same noads
        // check.
        if (DBManager.isPurchased("noads"))
        {
            Destroy(GameObject.Find("NoAds"));
        }
        else
        RequestAd(3);
            
    }

    /// <summary>
    /// Starts a 1-second fade-out of blk unless the Image color's alpha is already 0.
    /// </summary>
    void BlkChk()
    {
        if (blk.color.a != 0)
        {
            blk.CrossFadeAlpha(0, 1f, false);
        }
    }

    /// <summary>
    /// Only 1 and 2 are stored; any other number keeps the saved language and just reapplies it.
    /// MenuLanguage must sit on this same GameObject for GetComponent to find it.
    /// </summary>
    public void ChangeLanguage(int num)
    {
        if(num == 1)
        {
            PlayerPrefs.SetInt(Language, 1);
        }
        if(num == 2)
        {
            PlayerPrefs.SetInt(Language, 2);
        }
        
        GetComponent<MenuLanguage>().UpdateLanguage();
    }
    /// <summary>
    /// Entering the menu drops any live Photon connection. OnDisable removes only the daily-reward
    /// handler. TurnOn, LoadCrafting, Tutorial, Peace and Battle remove the two IAP handlers.
    /// </summary>
    void OnEnable()
    {

        if (PhotonNetwork.connected == true)
        {
            PhotonNetwork.Disconnect();
        }

        NiobiumStudios.DailyRewards.onClaimPrize += OnClaimPrizeDailyRewards;
        IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
        IAPManager.purchaseFailedEvent += HandleFailedPurchase;

    }
    void OnDisable()
    {

        NiobiumStudios.DailyRewards.onClaimPrize -= OnClaimPrizeDailyRewards;
    }
    
    /// <summary>
    /// Days 1 to 13 add the reward amount to Gold, days 14 to 19 add it to Diamonds, and day 20
    /// marks "mew" as purchased. For example, day 14 with a reward of 10 adds 10 Diamonds. Any
    /// other day grants nothing but still refreshes the labels and plays the splash and sound.
    /// </summary>
    public void OnClaimPrizeDailyRewards(int day)
    {
        NiobiumStudios.Reward theReward = NiobiumStudios.DailyRewardsCore<NiobiumStudios.DailyRewards>.instance.GetReward(day);

        switch (day)
        {
            case 1:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 2:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 3:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 4:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 5:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 6:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 7:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 8:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 9:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 10:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 11:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 12:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 13:
                DBManager.IncreaseFunds("Gold", theReward.reward);
                break;
            case 14:
                DBManager.IncreaseFunds("Diamonds", theReward.reward);
                break;
            case 15:
                DBManager.IncreaseFunds("Diamonds", theReward.reward);
                break;
            case 16:
                DBManager.IncreaseFunds("Diamonds", theReward.reward);
                break;
            case 17:
                DBManager.IncreaseFunds("Diamonds", theReward.reward);
                break;
            case 18:
                DBManager.IncreaseFunds("Diamonds", theReward.reward);
                break;
            case 19:
                DBManager.IncreaseFunds("Diamonds", theReward.reward);
                break;
            case 20:
                DBManager.SetToPurchased("mew");
                break;
        }
       // The labels are set at once instead of waiting up to 2 seconds for the repeating
       // UpdateCurrency.
       goldText.text = DBManager.GetFunds("Gold").ToString();
       diamondsTxt.text = DBManager.GetFunds("Diamonds").ToString();
       StartCoroutine(CoinSplash());
       a.PlayOneShot(cash); 
    }

    /// <summary>
    /// A value of 1 selects 35 frames per second; every other value selects 60.
    /// </summary>
    public void FrameRate(int i)
    {
        if(i == 1)
        {
            Application.targetFrameRate = 35;
        }
        else
        {
            Application.targetFrameRate = 60;
        }
    }

    public void Achievements()
    {
        a.PlayOneShot(hit);
    }
    /// <summary>
    /// Restarts the animation from its beginning (normalized time 0, layer -1), but only when
    /// noInternet is set.
    /// </summary>
    public void Open()
    {
       if (noInternet == true)
        {
            InternetAnim.Play("InternetAnim", -1, 0);
        }
    }
    
    public void TurnOn()
    {
        a.PlayOneShot(hit);
        LoadingScreen.SetActive(true);
        // An unset "Scene" value reads as 0 and, like 1, loads "Outside". Any other value is
        // appended, so 3 gives "Outside3".
        if(PlayerPrefs.GetInt("Scene") == 0 || PlayerPrefs.GetInt("Scene") == 1)
        {
            LoadingScreen.GetComponent<LoadingScreen>().sceneName = "Outside";
        }
        else
        {
            LoadingScreen.GetComponent<LoadingScreen>().sceneName = "Outside" + PlayerPrefs.GetInt("Scene");
        }
        IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
    }

    /// <summary>
    /// Values outside 0 to 3 leave the previous episode key in place.
    /// </summary>
    public void CScene(int i)
    {
        switch(i)
        {
            case 0:
                CurrentScene = "New";
                break;
            case 1:
                CurrentScene = "1";
                break;
            case 2:
                CurrentScene = "2";
                break;
            case 3:
                CurrentScene = "3";
                break;
        }
    }
    public void Rect()
    {
        cursor.rectTransform.anchoredPosition = Vector2.zero;
    }

    public void LoadCrafting()
    {
        a.PlayOneShot(hit);
        LoadingScreen.SetActive(true);
        LoadingScreen.GetComponent<LoadingScreen>().sceneName = "Map Generator";
        IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
    }

    public void Tutorial()
    {
        a.PlayOneShot(hit);
        IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        LoadingScreen.SetActive(true);
        LoadingScreen.GetComponent<LoadingScreen>().sceneName = "Tutorial";
    }

    public void Peace(int i)
    {
        a.PlayOneShot(hit);
        LoadingScreen.SetActive(true);
        // The argument is appended to the scene name, so 2 loads "World2".
        LoadingScreen.GetComponent<LoadingScreen>().sceneName = "World" + i;
        IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
    }



    /// <summary>
    /// Swaps whichever screen is active for the other. If neither is active, nothing happens and no
    /// sound plays. If both are active, the regular one is hidden.
    /// </summary>
    public void MultiplayerscreenToggle()
    {
        if (RegularScreen.activeInHierarchy == true)
        {
            RegularScreen.SetActive(false);
            MultiplayerScreen.SetActive(true);
            a.PlayOneShot(hit);
        }
        else if (MultiplayerScreen.activeInHierarchy == true)
        {
            RegularScreen.SetActive(true);
            MultiplayerScreen.SetActive(false);
            a.PlayOneShot(hit);
        }

    }
    
    /// <summary>
    /// Keeps the input field, the Photon player name and the saved "Name" preference in step with
    /// the edited text.
    /// </summary>
    public void OnEdit2(string m)
    {
        nameText.text = m;
        PhotonNetwork.player.name = m;
        PlayerPrefs.SetString("Name", m);
    }

    /// <summary>
    /// When "battle" is not owned, this only starts a purchase. HandleSuccessfulPurchase has no
    /// case for "battle", so a successful purchase does not open the battle by itself.
    /// </summary>
    public void CheckBattleBought()
    {
        if(DBManager.isPurchased("battle"))
        {
            StartCoroutine(Battle());

        }

        else
        IAPManager.PurchaseProduct("battle");
    }
    public void Buy(string i)
    {
        IAPManager.PurchaseProduct(i);
    }

    void UpdateCurrency()
    {
        goldText.text = DBManager.GetFunds("Gold").ToString();
        diamondsTxt.text = DBManager.GetFunds("Diamonds").ToString();
    }

    public void LoadScene()
    {
        StartCoroutine(Loadit(CurrentScene));
    }
    IEnumerator Loadit(string s)
    {
        a.PlayOneShot(hit);
        // Episode 3 stays locked until "SecondEpisode" is nonzero. The panel text follows the
        // device language, not the saved "Language" preference, and falls back to English for any
        // language not listed.
        if(s == "3" && PlayerPrefs.GetInt("SecondEpisode") == 0)
        {
            ThirdEpPanel.SetActive(true);
            Text panelText = ThirdEpPanel.GetComponentInChildren<Text>();
            switch (Application.systemLanguage)
            {

                case SystemLanguage.Spanish:
                    panelText.text = "¡Completa el segundo episodio primero!";
                    break;
                case SystemLanguage.Korean:
                    panelText.text = "먼저 두 번째 에피소드를 완료하십시오!";
                    break;
                case SystemLanguage.Portuguese:
                    panelText.text = "Complete o segundo episódio primeiro!";
                    break;
                case SystemLanguage.Thai:
                    panelText.text = "ตอนที่สองเสร็จสมบูรณ์!";
                    break;
                default:
                    panelText.text = "Complete the second episode first!";
                    break;

            }

        }
        else
        {
            if (blk.gameObject.activeInHierarchy == false)
        {
            blk.gameObject.SetActive(true);
        }

        blk.CrossFadeAlpha(0, 0.01f, false);

        // The fade to opaque lasts 1 second, matching the wait below, so the scene switch happens
        // behind black.
        blk.CrossFadeAlpha(1, 1, false);
        yield return new WaitForSeconds(1);
        Loader.Load(s);
    }
    }
    IEnumerator CoinSplash()
    {
        // If a splash is already showing, this call does nothing, so overlapping rewards neither
        // stack nor cut short the 3 seconds.
        if (Coins.activeInHierarchy == false)
        {
            Coins.SetActive(true);
            yield return new WaitForSeconds(3);
            Coins.SetActive(false);
        }
    }
    IEnumerator Battle()
    {
        // Fades for 1 second and then loads "Battle" through Loader. The IAP handlers are removed
        // first, as in the other scene-leaving methods.
        blk.CrossFadeAlpha(1, 1, false);
        IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        yield return new WaitForSeconds(1);
        Loader.Load("Battle");
    }
    public void AOW()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.strategygame");

    }
    public void SN()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.PSM");
    }
    public void ChangeCurrencyPanel(int i)
    {

        StartCoroutine(ChangeSpinnerColor(i));
    }

    /// <summary>
    /// Each frame moves the color toward blue (1) or yellow (2) by colorSpeed times deltaTime of
    /// the remaining distance. At colorSpeed 5 and 60 fps, that is about 8.3 percent per frame.
    /// Unity's Color comparison allows a tiny tolerance, so the loop ends once the color is close
    /// enough. colorSpeed must be positive, or the color never moves. Any other value of i does
    /// nothing.
    /// </summary>
    IEnumerator ChangeSpinnerColor(int i)
    {

        if (i == 1)
        {


            if (color_changing == false)
            {
                while (BackGroundSpinner.color != Color.blue)
                {
                    BackGroundSpinner.color = Color.Lerp(BackGroundSpinner.color, Color.blue, colorSpeed * Time.deltaTime);
                    color_changing = true;


                    yield return null;
                }
                color_changing = false;
            }
        }
        if (i == 2)
        {

            if (color_changing == false)
            {
                while (BackGroundSpinner.color != Color.yellow)
                {
                    BackGroundSpinner.color = Color.Lerp(BackGroundSpinner.color, Color.yellow, colorSpeed * Time.deltaTime);
                    color_changing = true;


                    yield return null;
                }
                color_changing = false;
            }
        }
    }

    /// <summary>
    /// Requests for 1 and 2 show a popup after the ad; 3 does not, and none shows one before.
    /// Request 3 is skipped once "noads" is owned. Any other number builds the options but requests
    /// nothing.
    /// </summary>
    public void RequestAd(int i)
    {
        if (i == 3)
        {
            if(DBManager.isPurchased("noads"))
            {
                return;
            }
        }

        AdOptions options = new AdOptions();
        options.ShowPrePopup = false;
        options.ShowPostPopup = true;
        switch (i)
        {
            case 1: //Diamonds
                Ads.RequestInterstitialAd(Constants.DIAMONDV4VCID, options);
                break;
            case 2: //Gold
                Ads.RequestInterstitialAd(Constants.GOLDV4VCID, options);
                break;
            case 3:
                options.ShowPostPopup = false;
                Ads.RequestInterstitialAd(Constants.InterstitialZoneID, options);//Interstitial
                break;
        }
    }
    /// <summary>
    /// Gives feedback only. Gold and diamond packs get the splash and two sounds, the listed
    /// creature items get the splash and the cash sound, and any other id, "battle" included, gets
    /// nothing. No funds change here; the labels catch up on the next 2-second UpdateCurrency run.
    /// </summary>
    public void HandleSuccessfulPurchase(string id)
    {
        switch (id)
        {
            case "gold150_":
            case "gold450_":
            case "gold800":
            case "gold1650":
            case "gold3300":
                StartCoroutine(CoinSplash());
                a.PlayOneShot(cash); 
                a.PlayOneShot(purchase);
                break;
            case "d50":  
            case "d160":
            case "d260":  
            case "d530":  	
            case "d1500":
                StartCoroutine(CoinSplash());
                a.PlayOneShot(cash);
                a.PlayOneShot(purchase);
                break;
            case "mew_":
            case "mew":
            case "zapdos":
            case "zapdos_":
            case "articuno":
            case "articuno_":
            case "moltres":
            case "moltres_":
                StartCoroutine(CoinSplash());
                a.PlayOneShot(cash);
                break;

            default: return;
        }
    }
    /// <summary>
    /// Every failure plays the same sound, whatever the error.
    /// </summary>
    void HandleFailedPurchase(string error)
    {
        a.PlayOneShot(failure);
    }
    public void COE()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.battlegame&hl=en");
    }

    /// <summary>
    /// Opens a fixed music profile page.
    /// </summary>
    public void Link()
    {
        Application.OpenURL("https://soundcloud.com/example-artist");
    }
    public void CM()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.X.CM");
    }


}
