/*
 * Runs the outdoor overworld scenes. On load it records which of the five numbered outdoor scenes
 * is active, fades the screen in from black, and restores the saved respawn point. It also
 * restores the party's health when every filled slot reads -100. Its public methods and coroutines
 * share one black overlay image from UIHolder for fades, and they open and close the computer,
 * market and evolution screens, hiding the movement joystick while a screen is up. The evolution
 * path runs Wizard, then OpenEvoPanel, then CheckEvolution and Evolve, with LeaveW as the way
 * back; levels and health live in ZPlayerPrefs under keys built from a slot's name, while the
 * scene number, respawn spots and badge flags use PlayerPrefs. Start caches the Player_Story,
 * UIHolder, PanelSync and Audio_Story found in the scene, and nearly every other method reads
 * those cached references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using SIS;
using UnityEngine.Purchasing;

public class Manager : MonoBehaviour
{

    /// <summary>
    /// Found in Start; its Slot1 to Slot6 names build every level and health key here, and its FP
    /// and UJ members are switched off and reset around the menus.
    /// </summary>
    Player_Story p;
    /// <summary>
    /// Found in Start; holds the black overlay blk, the guider text, the screens, the badge images
    /// and the six evolve buttons used throughout.
    /// </summary>
    UIHolder ui;
    /// <summary>
    /// Transform of the Player_Story object, cached in Start.
    /// </summary>
    Transform player;
    /// <summary>
    /// Found in Start; its images I1 to I6 supply the evolve button sprites, one per slot, and
    /// LogOff calls its Check after closing the computer.
    /// </summary>
    PanelSync ps;
    /// <summary>
    /// Found in Start; supplies every clip that MusicChecker can assign.
    /// </summary>
    Audio_Story AST;

    //Component References

    public PokemonHolder PH;
    public Transform canvas;
    /// <summary>
    /// Start and Sync overwrite this with the transform of the object named by the saved spot key,
    /// so in the five outdoor scenes any value set in the inspector is replaced at load.
    /// </summary>
    public Transform CenterReturnSpot;
    public Text TownNotifierText;
    /// <summary>
    /// Hidden by LogOn, Prompt, OpenEvoPanel and Evolve and shown again by LogOff, PromptOff,
    /// LeaveW and Evolve, so movement input is off while a full-screen panel is up.
    /// </summary>
    public GameObject LJoystick;
    public GameObject DLight;
    public GameObject BadgeWinnerPref;
    public GameObject Notifier;
    /// <summary>
    /// MusicChecker swaps this source's clip by place and then plays it.
    /// </summary>
    public AudioSource BackGroundAudio;
    public AudioSource SFX;
    /// <summary>
    /// Set only by Sync at runtime, holding the last respawn object name passed in.
    /// </summary>
    [HideInInspector]
    public string current;

    //Map free randoms n objects

    public GameObject CenterGO, MartGO;

    /// <summary>
    /// Writes 1 to 5 under the Scene key for the five outdoor scene names; any other scene leaves
    /// the stored number as it was. Being in Awake, the write happens before Start runs on objects
    /// active when the scene loads.
    /// </summary>
    void Awake() // Scene Checker
    {
        switch (Loader.SceneName())
        {
            case "Outside": PlayerPrefs.SetInt("Scene", 1);
                break;
            case "Outside2": PlayerPrefs.SetInt("Scene", 2);
                break;
            case "Outside3": PlayerPrefs.SetInt("Scene", 3);
                break;
            case "Outside4": PlayerPrefs.SetInt("Scene", 4);
                break;
            case "Outside5": PlayerPrefs.SetInt("Scene", 5);
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Each reference is looked up once here and cached. Reading p.transform needs a
        // Player_Story in the scene, so one must exist when this Start runs.
        p = FindObjectOfType<Player_Story>();
        player = p.transform;
        ui = FindObjectOfType<UIHolder>();
        ps = FindObjectOfType<PanelSync>();
        AST = FindObjectOfType<Audio_Story>();
        // The overlay is switched on first, since a fade on an inactive graphic is never drawn.
        if (ui.blk.gameObject.activeInHierarchy == false)
        {
            ui.blk.gameObject.SetActive(true);
        }
        // Requests a near-instant fade to opaque followed by a one-second fade to transparent, so
        // the scene opens from black.
        ui.blk.CrossFadeAlpha(1f, 0.01f, false);
        ui.blk.CrossFadeAlpha(0f, 1f, false);

        // The rate panel is always closed on load, whatever state the scene held it in.
        if (ui.ratePanel.activeInHierarchy == true)
        {
            ui.ratePanel.SetActive(false);
        }
        // CheckBadges only touches ui, which is already cached, so it has no dependency on the
        // spot lookup below.
        CheckBadges();
        // Each outdoor scene keeps its own respawn key.
        switch (Loader.SceneName())
        {
            case "Outside":
                // A missing or empty key falls back to CenterReturn, which is then saved, so a
                // first visit to Outside sets Spot to CenterReturn. GameObject.Find returns null
                // when no active object has that name, so the saved name must match an active
                // object in this scene or the .transform access throws. Scenes other than these
                // five keep the inspector value of CenterReturnSpot.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("Spot")))
                {
                    PlayerPrefs.SetString("Spot", "CenterReturn");
                }
                CenterReturnSpot = GameObject.Find(PlayerPrefs.GetString("Spot")).transform;
                break;
            case "Outside2":
                // Same default-then-find rule as the first case, under Spot2.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("Spot2")))
                {
                    PlayerPrefs.SetString("Spot2", "CenterReturn");
                }
                CenterReturnSpot = GameObject.Find(PlayerPrefs.GetString("Spot2")).transform;
                break;
            case "Outside3":
                // Same rule under Spot3.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("Spot3")))
                {
                    PlayerPrefs.SetString("Spot3", "CenterReturn");
                }
                CenterReturnSpot = GameObject.Find(PlayerPrefs.GetString("Spot3")).transform;
                break;
            case "Outside4":
                // Same rule under Spot4.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("Spot4")))
                {
                    PlayerPrefs.SetString("Spot4", "CenterReturn");
                }
                CenterReturnSpot = GameObject.Find(PlayerPrefs.GetString("Spot4")).transform;
                break;
            case "Outside5":
                // Same rule under Spot5.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("Spot5")))
                {
                    PlayerPrefs.SetString("Spot5", "CenterReturn");
                }
                CenterReturnSpot = GameObject.Find(PlayerPrefs.GetString("Spot5")).transform;
                break;
        }
        // Runs last; it needs p, which is cached at the top of Start.
        CheckRosterHealth();
    }
    /// <summary>
    /// For each of four badge flags above zero, the matching UI image gets its earned sprite; a
    /// missing key reads as 0 and leaves that image as it is. Only the first badge has an else
    /// branch: without it the run button is hidden, and no method here shows it again.
    /// </summary>
    void CheckBadges()
    {
        //Badge fill in

        if (PlayerPrefs.GetInt("Badge1") > 0)
        {
            ui.Badge1.sprite = ui.RockBadge;
        }
        else
        {
            ui.runButton.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Badge2") > 0)
        {
            ui.Badge2.sprite = ui.WaterBadge;
        }
        if (PlayerPrefs.GetInt("Badge3") > 0)
        {
            ui.Badge3.sprite = ui.ElectricBadge;
        }
        if (PlayerPrefs.GetInt("Badge4") > 0)
        {
            ui.Badge4.sprite = ui.GrassBadge;
        }
    }
    void CheckRosterHealth()
    {
        // All six health values are read up front; an empty slot reads the bare key Health, and
        // only the values for filled slots are compared below.
        float h1 = ZPlayerPrefs.GetFloat(p.Slot1 + "Health");
        float h2 = ZPlayerPrefs.GetFloat(p.Slot2 + "Health");
        float h3 = ZPlayerPrefs.GetFloat(p.Slot3 + "Health");
        float h4 = ZPlayerPrefs.GetFloat(p.Slot4 + "Health");
        float h5 = ZPlayerPrefs.GetFloat(p.Slot5 + "Health");
        float h6 = ZPlayerPrefs.GetFloat(p.Slot6 + "Health");

        // The number of filled slots is taken from the first empty name, so slots are treated as
        // filled in order and a name after an empty slot is never checked here.
        if (p.Slot2 == string.Empty)
        {
            if (h1 == -100)
            {
                ZPlayerPrefs.SetFloat(p.Slot1 + "Health", PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level")));
            }
        }
        else if (p.Slot3 == string.Empty)
        {
            // Example: Slot3 empty, h1 = -100 and h2 = -100, so both slots are set to
            // PokemonStats.MaxHealth for their name and stored level. If h2 were 12 instead,
            // neither would change.
            if (h1 == -100 && h2 == -100)
            {
                ZPlayerPrefs.SetFloat(p.Slot1 + "Health", PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot2 + "Health", PokemonStats.MaxHealth(p.Slot2, ZPlayerPrefs.GetInt(p.Slot2 + "Level")));
            }
        }
        else if (p.Slot4 == string.Empty)
        {
            if (h1 == -100 && h2 == -100 && h3 == -100)
            {
                ZPlayerPrefs.SetFloat(p.Slot1 + "Health", PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot2 + "Health", PokemonStats.MaxHealth(p.Slot2, ZPlayerPrefs.GetInt(p.Slot2 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot3 + "Health", PokemonStats.MaxHealth(p.Slot3, ZPlayerPrefs.GetInt(p.Slot3 + "Level")));
            }
        }
        else if (p.Slot5 == string.Empty)
        {
            if (h1 == -100 && h2 == -100 && h3 == -100 && h4 == -100)
            {
                ZPlayerPrefs.SetFloat(p.Slot1 + "Health", PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot2 + "Health", PokemonStats.MaxHealth(p.Slot2, ZPlayerPrefs.GetInt(p.Slot2 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot3 + "Health", PokemonStats.MaxHealth(p.Slot3, ZPlayerPrefs.GetInt(p.Slot3 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot4 + "Health", PokemonStats.MaxHealth(p.Slot4, ZPlayerPrefs.GetInt(p.Slot4 + "Level")));
            }
        }
        else if (p.Slot6 == string.Empty)
        {
            if (h1 == -100 && h2 == -100 && h3 == -100 && h4 == -100 && h5 == -100)
            {
                ZPlayerPrefs.SetFloat(p.Slot1 + "Health", PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot2 + "Health", PokemonStats.MaxHealth(p.Slot2, ZPlayerPrefs.GetInt(p.Slot2 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot3 + "Health", PokemonStats.MaxHealth(p.Slot3, ZPlayerPrefs.GetInt(p.Slot3 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot4 + "Health", PokemonStats.MaxHealth(p.Slot4, ZPlayerPrefs.GetInt(p.Slot4 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot5 + "Health", PokemonStats.MaxHealth(p.Slot5, ZPlayerPrefs.GetInt(p.Slot5 + "Level")));
            }
        }
        else
        {
            // All six slots are filled, so all six must read -100 before any is restored.
            if (h1 == -100 && h2 == -100 && h3 == -100 && h4 == -100 && h5 == -100 && h6 == -100)
            {
                ZPlayerPrefs.SetFloat(p.Slot1 + "Health", PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot2 + "Health", PokemonStats.MaxHealth(p.Slot2, ZPlayerPrefs.GetInt(p.Slot2 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot3 + "Health", PokemonStats.MaxHealth(p.Slot3, ZPlayerPrefs.GetInt(p.Slot3 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot4 + "Health", PokemonStats.MaxHealth(p.Slot4, ZPlayerPrefs.GetInt(p.Slot4 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot5 + "Health", PokemonStats.MaxHealth(p.Slot5, ZPlayerPrefs.GetInt(p.Slot5 + "Level")));
                ZPlayerPrefs.SetFloat(p.Slot6 + "Health", PokemonStats.MaxHealth(p.Slot6, ZPlayerPrefs.GetInt(p.Slot6 + "Level")));
            }
        }
    }

    /// <summary>
    /// If DBManager reports the bike product as purchased, a message appears in the guider text;
    /// otherwise the bike screen on the CanvasHolder found at call time is opened.
    /// </summary>
    void Bike()
    {
        if (DBManager.isPurchased("bike"))
        {
            // The guider text is activated here but never hidden by this method.
            ui.GuiderText.gameObject.SetActive(true);
            ui.GuiderText.text = "Cool Bike";
        }
        else
        {
            FindObjectOfType<CanvasHolder>().BikeScreen.SetActive(true);
        }
    }

    /// <summary>
    /// Passes the product ID straight to IAPManager.PurchaseProduct; nothing here handles the
    /// purchase result.
    /// </summary>
    public void Buy(string i)
    {
        IAPManager.PurchaseProduct(i);
    }

    /// <summary>
    /// Both Dude methods activate the guider text if needed and replace its text; neither hides it,
    /// so the line stays until another method changes or hides it.
    /// </summary>
    public void Dude()
    {
        if (!ui.GuiderText.gameObject.activeInHierarchy)
        {
            ui.GuiderText.gameObject.SetActive(true);
        }
        ui.GuiderText.text = "Dude : Brr... Im so cold!";
    }
    public void Dude2()
    {
        if (!ui.GuiderText.gameObject.activeInHierarchy)
        {
            ui.GuiderText.gameObject.SetActive(true);
        }
        ui.GuiderText.text = "Dude : Nom Nom";
    }

    //Computer Functions

    public void Com()
    {
        // Toggles the computer screen on each call, with no fade and no change to the joystick,
        // unlike LogOn and LogOff.
        if (ui.computerScreen.activeInHierarchy == true)
        {
            ui.computerScreen.SetActive(false);
        }
        else
        {
            ui.computerScreen.SetActive(true);
        }
    }

    /// <summary>
    /// Fades to black over 0.4 seconds and waits 0.5 seconds, so the screen swap happens while
    /// fully covered. It then opens the computer screen, hides the joystick and fades back in over
    /// one second.
    /// </summary>
    public IEnumerator LogOn()
    {
        ui.blk.CrossFadeAlpha(1f, 0.4f, false);
        yield return new WaitForSeconds(0.5f);
        ui.computerScreen.SetActive(true);
        LJoystick.SetActive(false);
        ui.blk.CrossFadeAlpha(0f, 1f, false);
    }

    /// <summary>
    /// Reverses LogOn with the same timings and shows the joystick again. ps.Check runs last, after
    /// the computer screen is closed and the fade-in has been requested.
    /// </summary>
    public IEnumerator LogOff()
    {
        ui.blk.CrossFadeAlpha(1f, 0.4f, false);
        yield return new WaitForSeconds(0.5f);
        ui.computerScreen.SetActive(false);
        LJoystick.SetActive(true);
        ui.blk.CrossFadeAlpha(0f, 1f, false);
        ps.Check();
    }

    //Market Functions

    public IEnumerator Prompt()
    {
        // Greets for one second and hides the text, then uses the same 0.4 second fade and 0.5
        // second wait as LogOn before opening the market.
        ui.GuiderText.gameObject.SetActive(true);
        ui.GuiderText.text = "Clerk : Hello";
        yield return new WaitForSeconds(1f);
        ui.GuiderText.gameObject.SetActive(false);
        ui.blk.CrossFadeAlpha(1f, 0.4f, false);
        yield return new WaitForSeconds(0.5f);
        ui.marketScreen.SetActive(true);
        LJoystick.SetActive(false);
        ui.blk.CrossFadeAlpha(0f, 1f, false);
    }

    public IEnumerator PromptOff()
    {
        // This exit fades out over a full second and waits that second before closing the market,
        // then fades back in over 0.5 seconds before showing the farewell.
        ui.blk.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(1f);
        ui.marketScreen.SetActive(false);
        ui.blk.CrossFadeAlpha(0f, 0.5f, false);
        yield return new WaitForSeconds(0.5f);
        ui.GuiderText.gameObject.SetActive(true);
        ui.GuiderText.text = "Clerk : Have a great day!";

        // After ResetJoystick, the knob and base are zeroed in both 2D and 3D anchored positions,
        // so the joystick reappears at its anchor rather than where it was when hidden.
        LJoystick.SetActive(true);
        p.UJ.ResetJoystick();
        p.UJ.joystick.anchoredPosition = Vector2.zero;
        p.UJ.joystick.anchoredPosition3D = Vector3.zero;
        p.UJ.joystickBase.anchoredPosition = Vector2.zero;
        p.UJ.joystickBase.anchoredPosition3D = Vector3.zero;
        // After three seconds the guider object is hidden, whatever text it shows by then.
        yield return new WaitForSeconds(3f);
        ui.GuiderText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Empties the guider text but leaves its object active.
    /// </summary>
    public void TextFree()
    {
        ui.GuiderText.text = string.Empty;
    }

    /// <summary>
    /// Needs at least 20 Diamonds from DBManager before the evolve panel opens; this is the only
    /// funds check on the path, and OpenEvoPanel does not repeat it. With 19 the two-second message
    /// shows and nothing else changes; with 20 the player's FP is disabled and the screen goes
    /// black for one second.
    /// </summary>
    public IEnumerator Wizard()
    {
        if (DBManager.GetFunds("Diamonds") >= 20)
        {
            p.FP.enabled = false;
            ui.blk.CrossFadeAlpha(1f, 1f, false);
            yield return new WaitForSeconds(1f);
            // The panel is opened while the overlay is opaque, so the screen change is hidden
            // until the fade back begins.
            OpenEvoPanel();
            ui.blk.CrossFadeAlpha(0f, 1f, false);
        }
        else
        {
            ui.GuiderText.gameObject.SetActive(true);
            ui.GuiderText.text = "You need at least 20 Diamonds to evolve a Pixel Monster!";
            yield return new WaitForSeconds(2f);
            ui.GuiderText.gameObject.SetActive(false);
        }

        // Waits one extra frame before the coroutine ends, on both branches.
        yield return null;
    }

    /// <summary>
    /// Leaves the evolve panel under a one-second fade to black: it shows the regular screen, hides
    /// the panel, re-enables FP and the joystick, and zeroes the joystick knob and base before
    /// fading back in.
    /// </summary>
    public IEnumerator LeaveW()
    {
        ui.blk.CrossFadeAlpha(1f, 1f, false);
        yield return new WaitForSeconds(1f);
        ui.regScreen.SetActive(true);
        ui.evoPanel.SetActive(false);
        p.FP.enabled = true;
        LJoystick.SetActive(true);
        p.UJ.ResetJoystick();
        p.UJ.joystick.anchoredPosition = Vector2.zero;
        p.UJ.joystickBase.anchoredPosition = Vector2.zero;
        ui.blk.CrossFadeAlpha(0f, 1f, false);
    }

    //Wizard Functions

    public void OpenEvoPanel()
    {
        // Replaces the regular screen with the evolve panel and hides the joystick, then
        // configures one button per party slot from that slot's current name.
        ui.evoPanel.SetActive(true);
        ui.regScreen.SetActive(false);
        LJoystick.SetActive(false);

        // Each slot block copies the sprite of the matching PanelSync image onto the button, then
        // enables the button only when the level stored under name plus Level reaches that name's
        // threshold. Example: threshold 16 with a stored level of 15 leaves it disabled, while 16
        // enables it. End forms and the empty name are always disabled, and a name matching no
        // case leaves the button as an earlier call set it. Because the key uses the name, two
        // slots holding the same name share one level.
        switch (p.Slot1)
        {
            case "Charmander": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                if (ZPlayerPrefs.GetInt("CharmanderLevel") >= 16)
                {
                    ui.evolveBttn1.interactable = true;
                    // Enabling in slot 1 also assigns ps.I1 as the button's image, so from then on
                    // evolveBttn1.image refers to that PanelSync image and later sprite writes go
                    // to it.
                    ui.evolveBttn1.image = ps.I1;
                }
                else
                {
                    ui.evolveBttn1.interactable = false;
                }
            break;
            case "Charmeleon": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                if (ZPlayerPrefs.GetInt("CharmeleonLevel") >= 36)
                {
                    ui.evolveBttn1.interactable = true;
                    ui.evolveBttn1.image = ps.I1;
                }
                else
                {
                    ui.evolveBttn1.interactable = false;
                }
            break;
            // End forms get the sprite but are never enabled.
            case "Charizard": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                ui.evolveBttn1.interactable = false;
            break;
            case "Bulbasaur":
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                if (ZPlayerPrefs.GetInt("BulbasaurLevel") >= 16)
                {
                    ui.evolveBttn1.interactable = true;
                    ui.evolveBttn1.image = ps.I1;
                }
                else
                {
                    ui.evolveBttn1.interactable = false;
                }
            break;
            case "Ivysaur": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                if (ZPlayerPrefs.GetInt("IvysaurLevel") >= 32)
                {
                    ui.evolveBttn1.interactable = true;
                    ui.evolveBttn1.image = ps.I1;
                }
                else
                {
                    ui.evolveBttn1.interactable = false;
                }
            break;
            case "Venusaur":
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                ui.evolveBttn1.interactable = false;
            break;
            case "Squirtle": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                if (ZPlayerPrefs.GetInt("SquirtleLevel") >= 16)
                {
                    ui.evolveBttn1.interactable = true;
                    ui.evolveBttn1.image = ps.I1;
                }
                else
                {
                    ui.evolveBttn1.interactable = false;
                }
            break;
            case "Wartortle": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                if (ZPlayerPrefs.GetInt("WartortleLevel") >= 36)
                {
                    ui.evolveBttn1.interactable = true;
                    ui.evolveBttn1.image = ps.I1;
                }
                else
                {
                    ui.evolveBttn1.interactable = false;
                }
            break;
            case "Blastoise": 
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
                ui.evolveBttn1.interactable = false;
            break;
            // An empty slot is disabled, and the sprite is still copied so the button matches the
            // panel image.
            case "": 
                ui.evolveBttn1.interactable = false;
                ui.evolveBttn1.image.sprite = ps.I1.sprite;
            break;
        }

        // Slot 2 has its own case list, covering different names from slot 1; unlike slot 1,
        // enabling here leaves the button's image reference unchanged.
        switch (p.Slot2)
        {
            case "Caterpie":
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("CaterpieLevel") >= 7)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
                break;
            case "Metapod":  
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                ui.evolveBttn2.interactable = false;
            break;
            case "Pidgey": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("PidgeyLevel") >= 18)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Pidgeotto": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("PidgeottoLevel") >= 36)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Pidgeot": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                ui.evolveBttn2.interactable = false;
            break;
            case "Rattata":
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("RattataLevel") >= 20)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            // These end forms share one body: sprite copied, button disabled.
            case "Raticate": 
            case "Arbok":
            case "Nidorina":
            case "Golbat":
            case "Primeape":
            case "Graveler":
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                ui.evolveBttn2.interactable = false;
            break;
            case "Spearow": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("SpearowLevel") >= 20)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Fearow": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                ui.evolveBttn2.interactable = false;
            break;
            case "Ekans": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("EkansLevel") >= 22)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Nidoran": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("NidoranLevel") >= 16)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Zubat": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("ZubatLevel") >= 22)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Mankey": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("MankeyLevel") >= 28)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "Geodude": 
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
                if (ZPlayerPrefs.GetInt("GeodudeLevel") >= 25)
                {
                    ui.evolveBttn2.interactable = true;
                }
                else
                {
                    ui.evolveBttn2.interactable = false;
                }
            break;
            case "": 
                ui.evolveBttn2.interactable = false;
                ui.evolveBttn2.image.sprite = ps.I2.sprite;
            break;
        }

        // Slot 3 repeats slot 2's names and thresholds with evolveBttn3 and ps.I3, with end forms
        // grouped in a different order.
        switch (p.Slot3)
        {
            case "Caterpie":
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("CaterpieLevel") >= 7)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Pidgey": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("PidgeyLevel") >= 18)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Pidgeotto":  
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("PidgeottoLevel") >= 36)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Rattata": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("RattataLevel") >= 20)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Spearow": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("SpearowLevel") >= 20)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Pidgeot": 
            case "Raticate":
            case "Arbok":
            case "Nidorina":
            case "Golbat":
            case "Primeape":
            case "Graveler":
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                ui.evolveBttn3.interactable = false;
            break;
            case "Fearow": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                ui.evolveBttn3.interactable = false;
            break;
            case "Metapod": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                ui.evolveBttn3.interactable = false;
            break;
            case "Ekans": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("EkansLevel") >= 22)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Nidoran": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("NidoranLevel") >= 16)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Zubat": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("ZubatLevel") >= 22)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Mankey": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("MankeyLevel") >= 28)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "Geodude": 
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
                if (ZPlayerPrefs.GetInt("GeodudeLevel") >= 25)
                {
                    ui.evolveBttn3.interactable = true;
                }
                else
                {
                    ui.evolveBttn3.interactable = false;
                }
            break;
            case "": 
                ui.evolveBttn3.interactable = false;
                ui.evolveBttn3.image.sprite = ps.I3.sprite;
            break;
        }

         // Slot 4 is the one slot covering both the slot 1 names and the slot 2 names. For the
         // grouped cases the level key is built from p.Slot4 itself, so one threshold serves
         // several names; for example, any of the three first-stage names with a stored level of
         // 16 enables the button, while 15 does not.
         switch (p.Slot4)
        {
            case "Charmander": 
            case "Bulbasaur":
            case "Squirtle":
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt(p.Slot4 + "Level") >= 16)
                {
                    ui.evolveBttn4.interactable = true;
                    ui.evolveBttn4.image = ps.I4;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Charmeleon": 
            case "Wartortle":
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                // Second-stage names in this group share the threshold 36, read through the same
                // p.Slot4-based key.
                if (ZPlayerPrefs.GetInt(p.Slot4 + "Level") >= 36)
                {
                    ui.evolveBttn4.interactable = true;
                    ui.evolveBttn4.image = ps.I4;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Ivysaur": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("IvysaurLevel") >= 32)
                {
                    ui.evolveBttn4.interactable = true;
                    ui.evolveBttn4.image = ps.I4;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Pidgeot":
            case "Charizard":
            case "Venusaur":
            case "Blastoise":
            case "Raticate":
            case "Arbok":
            case "Nidorina":
            case "Golbat":
            case "Primeape":
            case "Graveler":
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                ui.evolveBttn4.interactable = false;
            break;
            case "Fearow": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                ui.evolveBttn4.interactable = false;
            break;
            case "Metapod": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                ui.evolveBttn4.interactable = false;
            break;
            case "Caterpie":
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("CaterpieLevel") >= 7)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Pidgey": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("PidgeyLevel") >= 18)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Pidgeotto": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("PidgeottoLevel") >= 36)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Rattata": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("RattataLevel") >= 20)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Spearow": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("SpearowLevel") >= 20)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Ekans": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("EkansLevel") >= 22)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Nidoran": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("NidoranLevel") >= 16)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Zubat": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("ZubatLevel") >= 22)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Mankey": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("MankeyLevel") >= 28)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "Geodude": 
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
                if (ZPlayerPrefs.GetInt("GeodudeLevel") >= 25)
                {
                    ui.evolveBttn4.interactable = true;
                }
                else
                {
                    ui.evolveBttn4.interactable = false;
                }
            break;
            case "": 
                ui.evolveBttn4.interactable = false;
                ui.evolveBttn4.image.sprite = ps.I4.sprite;
            break;
        }

         // Slot 5 uses the slot 2 name set and thresholds, writing to evolveBttn5 with ps.I5's
         // sprite.
         switch (p.Slot5)
        {
            case "Pidgeot":
            case "Raticate":
            case "Arbok":
            case "Nidorina":
            case "Golbat":
            case "Primeape":
            case "Graveler":
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                ui.evolveBttn5.interactable = false;
            break;
            case "Fearow": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                ui.evolveBttn5.interactable = false;
            break;
            case "Metapod": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                ui.evolveBttn5.interactable = false;
            break;
            case "Caterpie":
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("CaterpieLevel") >= 7)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Pidgey": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("PidgeyLevel") >= 18)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Pidgeotto": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("PidgeottoLevel") >= 36)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Rattata": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("RattataLevel") >= 20)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Spearow": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("SpearowLevel") >= 20)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Ekans": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("EkansLevel") >= 22)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Nidoran": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("NidoranLevel") >= 16)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Zubat": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("ZubatLevel") >= 22)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Mankey": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("MankeyLevel") >= 28)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "Geodude": 
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
                if (ZPlayerPrefs.GetInt("GeodudeLevel") >= 25)
                {
                    ui.evolveBttn5.interactable = true;
                }
                else
                {
                    ui.evolveBttn5.interactable = false;
                }
            break;
            case "": 
                ui.evolveBttn5.interactable = false;
                ui.evolveBttn5.image.sprite = ps.I5.sprite;
            break;
        }

        // Slot 6 matches slot 5, for evolveBttn6 and ps.I6.
        switch (p.Slot6)
        {
            case "Pidgeot":
            case "Raticate":
            case "Arbok":
            case "Nidorina":
            case "Golbat":
            case "Primeape":
            case "Graveler":
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                ui.evolveBttn6.interactable = false;
            break;
            case "Fearow": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                ui.evolveBttn6.interactable = false;
            break;
            case "Metapod": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                ui.evolveBttn6.interactable = false;
            break;
            case "Caterpie":
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("CaterpieLevel") >= 7)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Pidgey": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("PidgeyLevel") >= 18)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Pidgeotto": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("PidgeottoLevel") >= 36)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Rattata": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("RattataLevel") >= 20)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Spearow": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("SpearowLevel") >= 20)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Ekans": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("EkansLevel") >= 22)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Nidoran": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("NidoranLevel") >= 16)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Zubat": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("ZubatLevel") >= 22)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Mankey": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("MankeyLevel") >= 28)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "Geodude": 
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
                if (ZPlayerPrefs.GetInt("GeodudeLevel") >= 25)
                {
                    ui.evolveBttn6.interactable = true;
                }
                else
                {
                    ui.evolveBttn6.interactable = false;
                }
            break;
            case "": 
                ui.evolveBttn6.interactable = false;
                ui.evolveBttn6.image.sprite = ps.I6.sprite;
            break;
        }
    }

    public void CheckEvolution(int slot)
    {
        // Maps slot numbers 1 to 6 to that slot's current name, asks PokemonStats.NextForm for the
        // following form, and starts Evolve with it; any other number starts nothing.
        switch (slot)
            {
                case 1: 
                    StartCoroutine(Evolve(PokemonStats.NextForm(p.Slot1), slot));
                break;
                case 2: 
                    StartCoroutine(Evolve(PokemonStats.NextForm(p.Slot2), slot));
                break;
                case 3: 
                    StartCoroutine(Evolve(PokemonStats.NextForm(p.Slot3), slot));
                break;
                case 4: 
                    StartCoroutine(Evolve(PokemonStats.NextForm(p.Slot4), slot));
                break;
                case 5: 
                    StartCoroutine(Evolve(PokemonStats.NextForm(p.Slot5), slot));
                break;
                case 6: 
                    StartCoroutine(Evolve(PokemonStats.NextForm(p.Slot6), slot));
                break;
            }
    }

    /// <summary>
    /// Takes 10 Diamonds, refreshes the currency labels, hides the panel and joystick, and keeps
    /// the screen black for seven seconds while the creature in the slot is replaced. Afterwards it
    /// sets currentPokemon, fades back in, shows a two-second message, and restores movement
    /// control and the regular screen.
    /// </summary>
    public IEnumerator Evolve(string PKM, int slot)
    {
        // The charge comes before any wait, so if this coroutine is stopped partway the Diamonds
        // stay spent.
        DBManager.IncreaseFunds("Diamonds", -10);
        // Both labels are rewritten from DBManager, so they show the stored totals after the
        // charge.
        ui.goldText.text = DBManager.GetFunds("Gold").ToString();
        ui.DiamondsTxt.text = DBManager.GetFunds("Diamonds").ToString();
        // The panel closes at once, before the fade to black has finished.
        ui.evoPanel.SetActive(false);
        LJoystick.SetActive(false);
        ui.blk.CrossFadeAlpha(1f, 1f, false);
        // The seven-second wait begins once the one-second fade to black has been requested, so
        // the swap below happens out of view.
        yield return new WaitForSeconds(7f);

        // For each slot the level and health are read under the current name, the creature in the
        // slot is replaced, and both are written back under the slot's name as RecievePokemon
        // leaves it. The read must come before RecievePokemon, or the stored values could no
        // longer be found by the slot's current name.
        switch (slot)
            {
                // Example: a slot whose name has stored level 16 and health 30 receives PKM, then
                // level 16 and health 30 are written under the name the slot has after
                // RecievePokemon.
                case 1: 
                    int l1 = ZPlayerPrefs.GetInt(p.Slot1 + "Level");
                    float h1 = ZPlayerPrefs.GetFloat(p.Slot1 + "Health");
                    p.RecievePokemon(slot, PKM);
                    ZPlayerPrefs.SetInt(p.Slot1 + "Level", l1);
                    ZPlayerPrefs.SetFloat(p.Slot1 + "Health", h1);
                break;
                case 2: 
                    int l2 = ZPlayerPrefs.GetInt(p.Slot2 + "Level");
                    float h2 = ZPlayerPrefs.GetFloat(p.Slot2 + "Health");
                    p.RecievePokemon(slot, PKM);
                    ZPlayerPrefs.SetInt(p.Slot2 + "Level", l2);
                    ZPlayerPrefs.SetFloat(p.Slot2 + "Health", h2);
                break;
                case 3: 
                    int l3 = ZPlayerPrefs.GetInt(p.Slot3 + "Level");
                    float h3 = ZPlayerPrefs.GetFloat(p.Slot3 + "Health");
                    p.RecievePokemon(slot, PKM);
                    ZPlayerPrefs.SetInt(p.Slot3 + "Level", l3);
                    ZPlayerPrefs.SetFloat(p.Slot3 + "Health", h3);
                break;
                case 4: 
                    int l4 = ZPlayerPrefs.GetInt(p.Slot4 + "Level");
                    float h4 = ZPlayerPrefs.GetFloat(p.Slot4 + "Health");
                    p.RecievePokemon(slot, PKM);
                    ZPlayerPrefs.SetInt(p.Slot4 + "Level", l4);
                    ZPlayerPrefs.SetFloat(p.Slot4 + "Health", h4);
                break;
                case 5: 
                     int l5 = ZPlayerPrefs.GetInt(p.Slot5 + "Level");
                    float h5 = ZPlayerPrefs.GetFloat(p.Slot5 + "Health");
                    p.RecievePokemon(slot, PKM);
                    ZPlayerPrefs.SetInt(p.Slot5 + "Level", l5);
                    ZPlayerPrefs.SetFloat(p.Slot5 + "Health", h5);
                break;
                case 6: 
                    int l6 = ZPlayerPrefs.GetInt(p.Slot6 + "Level");
                    float h6 = ZPlayerPrefs.GetFloat(p.Slot6 + "Health");
                    p.RecievePokemon(slot, PKM);
                    ZPlayerPrefs.SetInt(p.Slot6 + "Level", l6);
                    ZPlayerPrefs.SetFloat(p.Slot6 + "Health", h6);
                break;
            }

        // Set to the new form whichever slot evolved.
        p.currentPokemon = PKM;
        ui.blk.CrossFadeAlpha(0f, 1f, false);
        yield return new WaitForSeconds(1f);
        ui.GuiderText.gameObject.SetActive(true);
        ui.GuiderText.text = "Your Pixel Monster evolved! Come Again!";
        yield return new WaitForSeconds(2f);
        ui.GuiderText.gameObject.SetActive(false);
        // Controls return only after the message is hidden, three seconds after the fade back
        // began.
        LJoystick.SetActive(true);
        p.FP.enabled = true;
        p.UJ.ResetJoystick();
        p.UJ.joystick.anchoredPosition = Vector2.zero;
        p.UJ.joystickBase.anchoredPosition = Vector2.zero;
        ui.regScreen.SetActive(true);
    }

//Music Checker

    public void MusicChecker()
    {
        // Picks the background clip from the Place string in PlayerPrefs, with several places
        // sharing one clip. An unknown or missing place keeps whatever clip BackGroundAudio
        // already had.
        switch (PlayerPrefs.GetString("Place"))
        {
            case "RockGym" : 
                BackGroundAudio.clip = AST.BrockGym;
            break;
            case "WaterGym" :  
                BackGroundAudio.clip = AST.BrockGym;
            break;
            case "GrassGym" : 
                BackGroundAudio.clip = AST.BrockGym;
            break;
            case "Pallet" : 
                BackGroundAudio.clip = AST.PalletTown;
            break;
            case "Viridian" : 
                BackGroundAudio.clip = AST.Viridian;
            break;
			case "ViridianForest" : 
                BackGroundAudio.clip = AST.ViridianForest;
            break;
            case "Route1" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "Route2" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "Route3" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "Route8" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "Route9" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "Center" : 
                BackGroundAudio.clip = AST.Center;
            break;
            case "Mart" : 
                BackGroundAudio.clip = AST.Mart;
            break;
            case "BeforePewter" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "Pewter" : 
                BackGroundAudio.clip = AST.PewterCity;
            break;
            case "Nether" : 
                BackGroundAudio.clip = AST.NetherLution;
            break;
            case "Cave" : 
                BackGroundAudio.clip = AST.Cave;
            break;
            case "Route7" : 
                BackGroundAudio.clip = AST.Route2;
            break;
            case "PixelmonTower" : 
                BackGroundAudio.clip = AST.NetherLution;
            break;
            case "GhostCity" : 
                BackGroundAudio.clip = AST.NetherLution;
            break;
            case "Olopton" : 
                BackGroundAudio.clip = AST.NetherLution;
            break;
            
        }

        // Play runs on every call, so the current clip restarts from its beginning even when the
        // place has not changed.
        BackGroundAudio.Play();
    }
//ETC

    public void URLOpener(string s)
    {
        // Only the argument Rate does anything: it opens the store page and then sets Rated to 1
        // in PlayerPrefs. Any other string is ignored.
        if (s == "Rate")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.X.CM");
           PlayerPrefs.SetInt("Rated", 1);
        }
    }

    /// <summary>
    /// Makes n the respawn point: stores it in current, points CenterReturnSpot at the active
    /// object named n, and saves n under this scene's spot key so Start restores it on the next
    /// load. Example: in Outside3 the name goes to Spot3. Find runs before the save, so a name with
    /// no active object throws and nothing is saved.
    /// </summary>
    public void Sync(string n)
    {
        current = n;
        CenterReturnSpot = GameObject.Find(n).transform;
        // Uses the same scene-to-key mapping as Start; in scenes outside these five, the respawn
        // transform changes but nothing is saved.
        switch (Loader.SceneName())
        {
            case "Outside":
                PlayerPrefs.SetString("Spot", n);
                break;
            case "Outside2":
                PlayerPrefs.SetString("Spot2", n);
                break;
            case "Outside3":
                PlayerPrefs.SetString("Spot3", n);
                break;
            case "Outside4":
                PlayerPrefs.SetString("Spot4", n);
                break;
            case "Outside5":
                PlayerPrefs.SetString("Spot5", n);
                break;
        }
    }

    public void Quit()
    {
        // The ad request is made before the Menu scene load begins.
        Ads(1);
        Loader.Load("Menu");
    }

    /// <summary>
    /// Builds ad options with the pre- and post-ad popups turned off, then requests an interstitial
    /// for one of three zone IDs from Constants, chosen by i. Any number other than 1, 2 or 3
    /// builds the options and requests nothing.
    /// </summary>
    public void Ads(int i)
    {
        AdColony.AdOptions ao = new AdColony.AdOptions();
        ao.ShowPrePopup = false;
        ao.ShowPostPopup = false;

        switch (i)
        {
            case 1: AdColony.Ads.RequestInterstitialAd(Constants.InterstitialStory, ao);
            break;// Interstitial
            case 2: AdColony.Ads.RequestInterstitialAd(Constants.DIAMONDV4VCID, ao);
            break;// V4VC
            case 3: AdColony.Ads.RequestInterstitialAd(Constants.GOLDV4VCID, ao);
            break;
        }
    }
}
