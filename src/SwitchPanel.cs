/*
 * Keeps a six-slot team panel in step with saved data. Slot N pairs label tN with button bN, and
 * each time the panel becomes active it rewrites those labels, button sprites and clickability,
 * then replays its opening animation. Awake picks where slot names come from: in the "Multicraft"
 * scene, the BattlePlayer reached through a PhotonView the local player owns; in any other scene,
 * the scene's Player_Story, with a UIHolder supplying sprites. Check writes a "health/max" label
 * and a species sprite for every slot. CheckAvailability (story) or CheckAvailability2 (online)
 * then runs and disables fainted or empty slots, overwriting their labels. Both modes read the
 * same ZPlayerPrefs keys, built from the species name plus "Health" or "Level", and TurnOff hides
 * the panel so the next activation repeats the whole refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchPanel : MonoBehaviour
{
    /// <summary>
    /// Story-mode team source. It is assigned in Awake and only outside "Multicraft", so it stays
    /// unset in online battles.
    /// </summary>
    Player_Story p;
    /// <summary>
    /// Team source for online battles, read only by the "Multicraft" branches of Check and
    /// CheckAvailability2. It is serialized, so it may already hold an inspector value. Awake
    /// replaces that value only when an owned PhotonView leads to a BattlePlayer; otherwise the
    /// inspector value stays. Outside that scene nothing here reads it.
    /// </summary>
    [SerializeField] BattlePlayer P;
    /// <summary>
    /// Sprite source for story mode. Awake finds it only outside "Multicraft". The story branch of
    /// Check reads every species sprite from it, so a story scene needs a UIHolder present before
    /// the panel first activates.
    /// </summary>
    UIHolder ui;  
    /// <summary>
    /// Sprite source for online battles. In "Multicraft", Awake overwrites any inspector value with
    /// the result of FindObjectOfType, which is null if the scene has no BattleUI. The online
    /// branch of Check reads the same species field names from it that the story branch reads from
    /// ui.
    /// </summary>
    [SerializeField] BattleUI bui;
    /// <summary>
    /// Animator on this same GameObject, fetched in Awake. OnEnable plays its "SwitchPanelUp" state
    /// on every activation, so the component must exist here for the panel to open without error.
    /// </summary>
    Animator a;

    /// <summary>
    /// Slot labels, paired by number with the slot names Slot1 to Slot6 and with b1 to b6. Check
    /// first writes "health/max" into each one. The availability pass then overwrites a label with
    /// "Fainted" or "--" only when that slot is unusable. None of these fields is assigned in this
    /// class, so each must be set from outside it.
    /// </summary>
    public Text t1;
    public Text t2;
    public Text t3;
    public Text t4;
    public Text t5;
    public Text t6;

    /// <summary>
    /// Slot buttons paired by number with t1 to t6. Check changes only their image sprite; the
    /// availability pass changes only interactable. This class never adds or removes click
    /// listeners, so what a press does is decided elsewhere.
    /// </summary>
    public Button b1;
    public Button b2;
    public Button b3;
    public Button b4;
    public Button b5;
    public Button b6;



    /// <summary>
    /// The team source (P online, p in story mode) must be resolved here in Awake, before the
    /// refresh in OnEnable reads it.
    /// </summary>
    private void Awake()
    {
        // The scene name alone separates online from story mode. The same literal is tested again
        // in Start, OnEnable and Check, so a renamed scene must be changed in all four places, or
        // Awake and the refresh will disagree about which source is set.
        if (Loader.SceneName() == "Multicraft")
        {
            // Looked up at runtime rather than relying only on the serialized reference, so the
            // online sprites come from this scene's BattleUI instance.
            bui = FindObjectOfType<BattleUI>();
            // Collects the PhotonViews on active objects in the scene, including views belonging
            // to other players; the owner test below narrows them to this client's own.
            PhotonView[] allV = FindObjectsOfType<PhotonView>();

            // There is no break in this loop. When several owned views lead to a BattlePlayer, P
            // ends up as the one reached from whichever view comes last in the returned array.
            foreach (PhotonView item in allV)
            {
                // Compares each view's owner with the local PhotonPlayer, so only objects this
                // client owns can supply P; opponents' views are skipped.
                if (item.owner == PhotonNetwork.player)
                {
                    // The common case is a BattlePlayer on the same GameObject as the owned
                    // PhotonView.
                    if (item.gameObject.GetComponent<BattlePlayer>() != null)
                    {
                        P = item.gameObject.GetComponent<BattlePlayer>();
                    }
                    else if (item.transform.parent != null)
                    {
                        // Reached only when the view's own object has no BattlePlayer but does
                        // have a parent. GetComponentInParent checks the object itself before its
                        // ancestors, so here it effectively returns the nearest ancestor's
                        // BattlePlayer. A view with no parent and no BattlePlayer leaves P as it
                        // was.
                        P = item.gameObject.GetComponentInParent<BattlePlayer>();
                    }
                }
            }
        }
        else
        {
            // Story mode reads its team from the scene's Player_Story; P and bui keep their
            // serialized values and are not used on this path.
            p = FindObjectOfType<Player_Story>();

            // Needed by the story branch of Check, which pulls every species sprite from this
            // holder.
            ui = FindObjectOfType<UIHolder>();
        }

        // Fetched in both modes because OnEnable plays the opening animation whichever team source
        // is in use.
        a = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // On the first activation Unity calls Awake, then OnEnable, then Start, so this repeats
        // the refresh OnEnable has just done. Later activations never reach Start again, which
        // leaves OnEnable as the only refresh after that.
        Check();
        // The availability pass must follow Check because it overwrites the labels of fainted or
        // empty slots. In the other order, Check would replace "Fainted" and "--" with plain
        // health text.
        if (Loader.SceneName() != "Multicraft")
        {
            CheckAvailability();
        }
        else
        {
            // Online variant: the same tests, applied to P's slot names instead of p's.
            CheckAvailability2();
        }
    }

    private void OnEnable()
    {
        // Every activation reloads all slot data from ZPlayerPrefs, including activations after
        // TurnOff. Health or level values saved while the panel was hidden therefore show the next
        // time it opens.
        Check();

        // The same scene test Check uses decides which source the availability pass reads, so p is
        // touched only in scenes where Awake assigned it.
        if (Loader.SceneName() != "Multicraft")
        {
            CheckAvailability();
        }
        else
        {
            CheckAvailability2();
        }

       // Layer -1 plays the first state with this name found in any layer. Normalized time 0
       // restarts the clip from its beginning, even if the panel was last closed partway through
       // the animation.
       a.Play ("SwitchPanelUp", -1, 0);
    }

    /// <summary>
    /// Classifies each story slot by its saved health, read with ZPlayerPrefs.GetFloat from the
    /// slot's species name plus "Health". Exactly -100 means fainted: the button is disabled and
    /// the label reads "Fainted". Exactly 0 disables the button with "--". Any other value makes
    /// the button clickable and keeps Check's label. For example, Slot3 "Pidgey" with PidgeyHealth
    /// 14 stays clickable and shows "14/" plus its max; with -100 it reads "Fainted".
    /// </summary>
    void CheckAvailability ()
    {
        // The -100 test comes first in every block, so a fainted slot is never shown as "--". Slot
        // 1's block has no empty-name test, unlike slots 2 to 6; it relies on the health value
        // alone.
        if(ZPlayerPrefs.GetFloat(p.Slot1 + "Health") == -100)
        {
            b1.interactable = false;
            t1.text = "Fainted";
        }else if (ZPlayerPrefs.GetFloat(p.Slot1 + "Health") == 0)
        {
            // The comparison is exact on a float, so only a stored 0 lands here. A value such as
            // 0.5, or a negative number other than -100, falls through to the clickable branch.
            b1.interactable = false;
            t1.text = "--";
        }else
        {
            // Set explicitly because interactable persists across refreshes. Without this line, a
            // slot disabled on an earlier opening would stay disabled after its health was
            // restored.
            b1.interactable = true;
        }

        // From slot 2 on, an empty slot name also counts as unusable. That test is joined to the
        // zero test and sits below the -100 test, so the health lookup always runs before the name
        // is checked.
        if (ZPlayerPrefs.GetFloat(p.Slot2 + "Health") == -100)
        {
            b2.interactable = false;
            t2.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(p.Slot2 + "Health") == 0 || p.Slot2 == string.Empty)
        {
            b2.interactable = false;
            t2.text = "--";
        }
        else
        {
            b2.interactable = true;
        }

        // Two slots holding the same species share one key, so they always end up in the same
        // state. For example, two "Rattata" slots both read RattataHealth and are both enabled or
        // both disabled.
        if (ZPlayerPrefs.GetFloat(p.Slot3 + "Health") == -100)
        {
            b3.interactable = false;
            t3.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(p.Slot3 + "Health") == 0 || p.Slot3 == string.Empty)
        {
            b3.interactable = false;
            t3.text = "--";
        }
        else
        {
            b3.interactable = true;
        }

        // Slot 4 follows the same order. For example, "Onix" with OnixHealth 0 gives b4
        // non-interactable and t4 "--", overwriting the "0/max" text Check wrote a moment earlier.
        if (ZPlayerPrefs.GetFloat(p.Slot4 + "Health") == -100)
        {
            b4.interactable = false;
            t4.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(p.Slot4 + "Health") == 0 || p.Slot4 == string.Empty)
        {
            b4.interactable = false;
            t4.text = "--";
        }
        else
        {
            b4.interactable = true;
        }

        // Slot 5, same three-way test. A species whose saved health is 35 takes the final branch:
        // b5 becomes clickable and t5 keeps "35/max".
        if (ZPlayerPrefs.GetFloat(p.Slot5 + "Health") == -100)
        {
            b5.interactable = false;
            t5.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(p.Slot5 + "Health") == 0 || p.Slot5 == string.Empty)
        {
            b5.interactable = false;
            t5.text = "--";
        }
        else
        {
            b5.interactable = true;
        }

        // Slot 6 is the last block. Each block writes only its own button and label, so the six
        // results are independent and the order of the blocks does not matter.
        if (ZPlayerPrefs.GetFloat(p.Slot6 + "Health") == -100)
        {
            b6.interactable = false;
            t6.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(p.Slot6 + "Health") == 0 || p.Slot6 == string.Empty)
        {
            b6.interactable = false;
            t6.text = "--";
        }
        else
        {
            b6.interactable = true;
        }
    }

    /// <summary>
    /// Online counterpart of CheckAvailability with the same -100 and 0 thresholds and the same
    /// empty-name rule for slots 2 to 6. Only the slot names come from the local BattlePlayer P;
    /// health is still read from this device's ZPlayerPrefs under the same name-plus-"Health" keys
    /// the story pass uses. P must be non-null when this runs, because every block dereferences it.
    /// </summary>
    void CheckAvailability2()
    {
        // Each of the six blocks reads the health key twice, once per test. Both reads return the
        // same stored value unless something writes that key between them.
        if (ZPlayerPrefs.GetFloat(P.Slot1 + "Health") == -100)
        {
            b1.interactable = false;
            t1.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(P.Slot1 + "Health") == 0)
        {
            b1.interactable = false;
            t1.text = "--";
        }
        else
        {
            // Restores clickability on every refresh, mirroring the story pass, so a slot healed
            // since the last opening becomes selectable again.
            b1.interactable = true;
        }

        // Slot 2 online. An empty P.Slot2 disables b2 with "--" unless its health read is exactly
        // -100, which shows "Fainted" instead.
        if (ZPlayerPrefs.GetFloat(P.Slot2 + "Health") == -100)
        {
            b2.interactable = false;
            t2.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(P.Slot2 + "Health") == 0 || P.Slot2 == string.Empty)
        {
            b2.interactable = false;
            t2.text = "--";
        }
        else
        {
            b2.interactable = true;
        }

        // Slot 3 online. For example, "Abra" with AbraHealth -100 gives "Fainted" and a disabled
        // b3, whatever max-health text Check put there.
        if (ZPlayerPrefs.GetFloat(P.Slot3 + "Health") == -100)
        {
            b3.interactable = false;
            t3.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(P.Slot3 + "Health") == 0 || P.Slot3 == string.Empty)
        {
            b3.interactable = false;
            t3.text = "--";
        }
        else
        {
            b3.interactable = true;
        }

        // Slot 4 online, same rules. A stored health of 0 shows "--".
        if (ZPlayerPrefs.GetFloat(P.Slot4 + "Health") == -100)
        {
            b4.interactable = false;
            t4.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(P.Slot4 + "Health") == 0 || P.Slot4 == string.Empty)
        {
            b4.interactable = false;
            t4.text = "--";
        }
        else
        {
            b4.interactable = true;
        }

        // Slot 5 online. Any health other than exactly -100 or 0, with a non-empty name, leaves b5
        // clickable with Check's label.
        if (ZPlayerPrefs.GetFloat(P.Slot5 + "Health") == -100)
        {
            b5.interactable = false;
            t5.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(P.Slot5 + "Health") == 0 || P.Slot5 == string.Empty)
        {
            b5.interactable = false;
            t5.text = "--";
        }
        else
        {
            b5.interactable = true;
        }

        // Slot 6 online closes the pass; the labels of usable slots now hold Check's "health/max"
        // text.
        if (ZPlayerPrefs.GetFloat(P.Slot6 + "Health") == -100)
        {
            b6.interactable = false;
            t6.text = "Fainted";
        }
        else if (ZPlayerPrefs.GetFloat(P.Slot6 + "Health") == 0 || P.Slot6 == string.Empty)
        {
            b6.interactable = false;
            t6.text = "--";
        }
        else
        {
            b6.interactable = true;
        }
    }

    /// <summary>
    /// Builds each slot's label and sprite, from p and ui in story mode or from P and bui in
    /// "Multicraft". The label is the current health from ZPlayerPrefs (name + "Health"), a slash,
    /// then PokemonStats.MaxHealth for the species at its saved level (name + "Level", read with
    /// GetInt). For example, Slot1 "Charmander" with CharmanderHealth 18 and CharmanderLevel 5
    /// gives "18/" followed by MaxHealth("Charmander", 5). Fainted and empty slots get such a label
    /// too, and the availability pass overwrites it afterwards.
    /// </summary>
    void Check ()
    {

        // Slot 1
        if (Loader.SceneName() != "Multicraft")
        {
            // String concatenation formats the float in the current culture, so 18 prints as "18"
            // and 17.5 as "17.5", or with a comma in some locales. No rounding is applied here.
            t1.text = ZPlayerPrefs.GetFloat(p.Slot1 + "Health") + "/" + PokemonStats.MaxHealth(p.Slot1, ZPlayerPrefs.GetInt(p.Slot1 + "Level"));
            // Slots are filled independently; two slots holding the same species read the same
            // Health and Level keys and show identical labels.
            t2.text = ZPlayerPrefs.GetFloat(p.Slot2 + "Health") + "/" + PokemonStats.MaxHealth(p.Slot2, ZPlayerPrefs.GetInt(p.Slot2 + "Level"));
            t3.text = ZPlayerPrefs.GetFloat(p.Slot3 + "Health") + "/" + PokemonStats.MaxHealth(p.Slot3, ZPlayerPrefs.GetInt(p.Slot3 + "Level"));
            t4.text = ZPlayerPrefs.GetFloat(p.Slot4 + "Health") + "/" + PokemonStats.MaxHealth(p.Slot4, ZPlayerPrefs.GetInt(p.Slot4 + "Level"));
            t5.text = ZPlayerPrefs.GetFloat(p.Slot5 + "Health") + "/" + PokemonStats.MaxHealth(p.Slot5, ZPlayerPrefs.GetInt(p.Slot5 + "Level"));
            t6.text = ZPlayerPrefs.GetFloat(p.Slot6 + "Health") + "/" + PokemonStats.MaxHealth(p.Slot6, ZPlayerPrefs.GetInt(p.Slot6 + "Level"));

            // Sprite lookup is an exact, case-sensitive match on the species name, using one
            // if/else-if chain per slot, so at most one assignment runs per chain. When no branch
            // assigns a sprite, the button keeps whatever sprite it already had, either from the
            // inspector or from an earlier refresh.
            if ((p.Slot1) == "Bulbasaur") {
                b1.image.sprite = ui.bulbasaur;
            }
            else if ((p.Slot1) == "Ivysaur") {
                b1.image.sprite = ui.ivysaur;
            }
            else if ((p.Slot1) == "Venusaur") {
                b1.image.sprite = ui.venusaur;
            }
            else if ((p.Slot1) == "Charmander") {
                b1.image.sprite = ui.charmander;
            }
            else if ((p.Slot1) == "Charmeleon") {
                b1.image.sprite = ui.charmeleon;
            }
            else if ((p.Slot1) == "Charizard") {
                b1.image.sprite = ui.charizard;
            }
            else if ((p.Slot1) == "Squirtle") {
                b1.image.sprite = ui.squirtle;
            }
            else if ((p.Slot1) == "Wartortle") {
                b1.image.sprite = ui.wartortle;
            }
            else if ((p.Slot1) == "Blastoise") {
                b1.image.sprite = ui.blastoise;
            }
            else if ((p.Slot1) == "Caterpie") {
                b1.image.sprite = ui.caterpie;
            }
            else if ((p.Slot1) == "Metapod") {
                b1.image.sprite = ui.metapad;
            }
            else if ((p.Slot1) == "Pidgey") {
                b1.image.sprite = ui.pidgey;
            }
            else if ((p.Slot1) == "Pidgeotto") {
                b1.image.sprite = ui.pidgeotto;
            }
            else if ((p.Slot1) == "Pidgeot") {
                b1.image.sprite = ui.pidgeot;
            }
            else if ((p.Slot1) == "Rattata") {
                b1.image.sprite = ui.rattata;
            }
            else if ((p.Slot1) == "Raticate") {
                b1.image.sprite = ui.raticate;
            }
            else if ((p.Slot1) == "Spearow") {
                b1.image.sprite = ui.spearow;
            }
            else if ((p.Slot1) == "Fearow") {
                b1.image.sprite = ui.fearow;
            }
            else if ((p.Slot1) == "Ekans") {
                b1.image.sprite = ui.ekans;
            }
            else if ((p.Slot1) == "Arbok") {
                b1.image.sprite = ui.arbok;
            }
            else if ((p.Slot1) == "Pikachu") {
                b1.image.sprite = ui.pikachu;
            }
            else if ((p.Slot1) == "Nidoran") {
                b1.image.sprite = ui.nidoran;
            }
            else if ((p.Slot1) == "Nidorina") {
                b1.image.sprite = ui.nidorina;
            }
            else if ((p.Slot1) == "Nidoqueen") {
            }
            else if ((p.Slot1) == "Jigglypuff") {
                b1.image.sprite = ui.jiggly;
            }
            else if ((p.Slot1) == "Zubat") {
                b1.image.sprite = ui.zubat;
            }
            else if ((p.Slot1) == "Golbat") {
                b1.image.sprite = ui.golbat;
            }
            else if ((p.Slot1) == "Paras") {
                b1.image.sprite = ui.paras;
            }
            else if ((p.Slot1) == "Mankey") {
                b1.image.sprite = ui.mankey;
            }
            else if ((p.Slot1) == "Growlithe") {
                b1.image.sprite = ui.growlithe;
            }
            else if ((p.Slot1) == "Abra") {
                b1.image.sprite = ui.abra;
            }
            else if ((p.Slot1) == "Geodude") {
                b1.image.sprite = ui.geodude;
            }
            else if ((p.Slot1) == "Graveler") {
                b1.image.sprite = ui.graveler;
            }
            else if ((p.Slot1) == "Onix") {
                b1.image.sprite = ui.onix;
            }

            // Slot 2

            if ((p.Slot2) == "Bulbasaur") {
                // Slot 2's chain repeats slot 1's species list in the same order and writes to b2.
                // The chains share no state, so adding a species means editing all twelve chains:
                // six per mode.
                b2.image.sprite = ui.bulbasaur;
            }
            else if ((p.Slot2) == "Ivysaur") {
                b2.image.sprite = ui.ivysaur;
            }
            else if ((p.Slot2) == "Venusaur") {
                b2.image.sprite = ui.venusaur;
            }
            else if ((p.Slot2) == "Charmander") {
                b2.image.sprite = ui.charmander;
            }
            else if ((p.Slot2) == "Charmeleon") {
                b2.image.sprite = ui.charmeleon;
            }
            else if ((p.Slot2) == "Charizard") {
                b2.image.sprite = ui.charizard;
            }
            else if ((p.Slot2) == "Squirtle") {
                b2.image.sprite = ui.squirtle;
            }
            else if ((p.Slot2) == "Wartortle") {
                b2.image.sprite = ui.wartortle;
            }
            else if ((p.Slot2) == "Blastoise") {
                b2.image.sprite = ui.blastoise;
            }
            else if ((p.Slot2) == "Caterpie") {
                b2.image.sprite = ui.caterpie;
            }
            else if ((p.Slot2) == "Metapod") {
                b2.image.sprite = ui.metapad;
            }
            else if ((p.Slot2) == "Pidgey") {
                b2.image.sprite = ui.pidgey;
            }
            else if ((p.Slot2) == "Pidgeotto") {
                b2.image.sprite = ui.pidgeotto;
            }
            else if ((p.Slot2) == "Pidgeot") {
                b2.image.sprite = ui.pidgeot;
            }
            else if ((p.Slot2) == "Rattata") {
                b2.image.sprite = ui.rattata;
            }
            else if ((p.Slot2) == "Raticate") {
                b2.image.sprite = ui.raticate;
            }
            else if ((p.Slot2) == "Spearow") {
                b2.image.sprite = ui.spearow;
            }
            else if ((p.Slot2) == "Fearow") {
                b2.image.sprite = ui.fearow;
            }
            else if ((p.Slot2) == "Ekans") {
                b2.image.sprite = ui.ekans;
            }
            else if ((p.Slot2) == "Arbok") {
                b2.image.sprite = ui.arbok;
            }
            else if ((p.Slot2) == "Pikachu") {
                b2.image.sprite = ui.pikachu;
            }
            else if ((p.Slot2) == "Nidoran") {
                b2.image.sprite = ui.nidoran;
            }
            else if ((p.Slot2) == "Nidorina") {
                b2.image.sprite = ui.nidorina;
            }
            else if ((p.Slot2) == "Nidoqueen") {
            }
            else if ((p.Slot2) == "Jigglypuff") {
                b2.image.sprite = ui.jiggly;
            }
            else if ((p.Slot2) == "Zubat") {
                b2.image.sprite = ui.zubat;
            }
            else if ((p.Slot2) == "Golbat") {
                b2.image.sprite = ui.golbat;
            }
            else if ((p.Slot2) == "Paras") {
                b2.image.sprite = ui.paras;
            }
            else if ((p.Slot2) == "Mankey") {
                b2.image.sprite = ui.mankey;
            }
            else if ((p.Slot2) == "Growlithe") {
                b2.image.sprite = ui.growlithe;
            }
            else if ((p.Slot2) == "Abra") {
                b2.image.sprite = ui.abra;
            }
            else if ((p.Slot2) == "Geodude") {
                b2.image.sprite = ui.geodude;
            }
            else if ((p.Slot2) == "Graveler") {
                b2.image.sprite = ui.graveler;
            }
            else if ((p.Slot2) == "Onix") {
                b2.image.sprite = ui.onix;
            }


            // Slot3
            if ((p.Slot3) == "Bulbasaur")
            {
                // Slot 3 chain. An empty or null slot name matches no branch, so an empty slot
                // keeps its previous sprite, and the availability pass then disables its button.
                b3.image.sprite = ui.bulbasaur;
            }
            else if ((p.Slot3) == "Ivysaur")
            {
                b3.image.sprite = ui.ivysaur;
            }
            else if ((p.Slot3) == "Venusaur")
            {
                b3.image.sprite = ui.venusaur;
            }
            else if ((p.Slot3) == "Charmander")
            {
                b3.image.sprite = ui.charmander;
            }
            else if ((p.Slot3) == "Charmeleon")
            {
                b3.image.sprite = ui.charmeleon;
            }
            else if ((p.Slot3) == "Charizard")
            {
                b3.image.sprite = ui.charizard;
            }
            else if ((p.Slot3) == "Squirtle")
            {
                b3.image.sprite = ui.squirtle;
            }
            else if ((p.Slot3) == "Wartortle")
            {
                b3.image.sprite = ui.wartortle;
            }
            else if ((p.Slot3) == "Blastoise")
            {
                b3.image.sprite = ui.blastoise;
            }
            else if ((p.Slot3) == "Caterpie")
            {
                b3.image.sprite = ui.caterpie;
            }
            else if ((p.Slot3) == "Metapod")
            {
                b3.image.sprite = ui.metapad;
            }
            else if ((p.Slot3) == "Pidgey")
            {
                b3.image.sprite = ui.pidgey;
            }
            else if ((p.Slot3) == "Pidgeotto")
            {
                b3.image.sprite = ui.pidgeotto;
            }
            else if ((p.Slot3) == "Pidgeot")
            {
                b3.image.sprite = ui.pidgeot;
            }
            else if ((p.Slot3) == "Rattata")
            {
                b3.image.sprite = ui.rattata;
            }
            else if ((p.Slot3) == "Raticate")
            {
                b3.image.sprite = ui.raticate;
            }
            else if ((p.Slot3) == "Spearow")
            {
                b3.image.sprite = ui.spearow;
            }
            else if ((p.Slot3) == "Fearow")
            {
                b3.image.sprite = ui.fearow;
            }
            else if ((p.Slot3) == "Ekans")
            {
                b3.image.sprite = ui.ekans;
            }
            else if ((p.Slot3) == "Arbok")
            {
                b3.image.sprite = ui.arbok;
            }
            else if ((p.Slot3) == "Pikachu")
            {
                b3.image.sprite = ui.pikachu;
            }
            else if ((p.Slot3) == "Nidoran")
            {
                b3.image.sprite = ui.nidoran;
            }
            else if ((p.Slot3) == "Nidorina")
            {
                b3.image.sprite = ui.nidorina;
            }
            else if ((p.Slot3) == "Nidoqueen")
            {
            }
            else if ((p.Slot3) == "Jigglypuff")
            {
                b3.image.sprite = ui.jiggly;
            }
            else if ((p.Slot3) == "Zubat")
            {
                b3.image.sprite = ui.zubat;
            }
            else if ((p.Slot3) == "Golbat")
            {
                b3.image.sprite = ui.golbat;
            }
            else if ((p.Slot3) == "Paras")
            {
                b3.image.sprite = ui.paras;
            }
            else if ((p.Slot3) == "Mankey")
            {
                b3.image.sprite = ui.mankey;
            }
            else if ((p.Slot3) == "Growlithe")
            {
                b3.image.sprite = ui.growlithe;
            }
            else if ((p.Slot3) == "Abra")
            {
                b3.image.sprite = ui.abra;
            }
            else if ((p.Slot3) == "Geodude")
            {
                b3.image.sprite = ui.geodude;
            }
            else if ((p.Slot3) == "Graveler")
            {
                b3.image.sprite = ui.graveler;
            }
            else if ((p.Slot3) == "Onix")
            {
                b3.image.sprite = ui.onix;
            }


            // Slot 4

            if ((p.Slot4) == "Bulbasaur")
            {
                // Slot 4 chain. Only the sprite changes here; whether b4 can be pressed is left
                // entirely to the availability pass that runs after Check.
                b4.image.sprite = ui.bulbasaur;
            }
            else if ((p.Slot4) == "Ivysaur")
            {
                b4.image.sprite = ui.ivysaur;
            }
            else if ((p.Slot4) == "Venusaur")
            {
                b4.image.sprite = ui.venusaur;
            }
            else if ((p.Slot4) == "Charmander")
            {
                b4.image.sprite = ui.charmander;
            }
            else if ((p.Slot4) == "Charmeleon")
            {
                b4.image.sprite = ui.charmeleon;
            }
            else if ((p.Slot4) == "Charizard")
            {
                b4.image.sprite = ui.charizard;
            }
            else if ((p.Slot4) == "Squirtle")
            {
                b4.image.sprite = ui.squirtle;
            }
            else if ((p.Slot4) == "Wartortle")
            {
                b4.image.sprite = ui.wartortle;
            }
            else if ((p.Slot4) == "Blastoise")
            {
                b4.image.sprite = ui.blastoise;
            }
            else if ((p.Slot4) == "Caterpie")
            {
                b4.image.sprite = ui.caterpie;
            }
            else if ((p.Slot4) == "Metapod")
            {
                b4.image.sprite = ui.metapad;
            }
            else if ((p.Slot4) == "Pidgey")
            {
                b4.image.sprite = ui.pidgey;
            }
            else if ((p.Slot4) == "Pidgeotto")
            {
                b4.image.sprite = ui.pidgeotto;
            }
            else if ((p.Slot4) == "Pidgeot")
            {
                b4.image.sprite = ui.pidgeot;
            }
            else if ((p.Slot4) == "Rattata")
            {
                b4.image.sprite = ui.rattata;
            }
            else if ((p.Slot4) == "Raticate")
            {
                b4.image.sprite = ui.raticate;
            }
            else if ((p.Slot4) == "Spearow")
            {
                b4.image.sprite = ui.spearow;
            }
            else if ((p.Slot4) == "Fearow")
            {
                b4.image.sprite = ui.fearow;
            }
            else if ((p.Slot4) == "Ekans")
            {
                b4.image.sprite = ui.ekans;
            }
            else if ((p.Slot4) == "Arbok")
            {
                b4.image.sprite = ui.arbok;
            }
            else if ((p.Slot4) == "Pikachu")
            {
                b4.image.sprite = ui.pikachu;
            }
            else if ((p.Slot4) == "Nidoran")
            {
                b4.image.sprite = ui.nidoran;
            }
            else if ((p.Slot4) == "Nidorina")
            {
                b4.image.sprite = ui.nidorina;
            }
            else if ((p.Slot4) == "Nidoqueen")
            {
            }
            else if ((p.Slot4) == "Jigglypuff")
            {
                b4.image.sprite = ui.jiggly;
            }
            else if ((p.Slot4) == "Zubat")
            {
                b4.image.sprite = ui.zubat;
            }
            else if ((p.Slot4) == "Golbat")
            {
                b4.image.sprite = ui.golbat;
            }
            else if ((p.Slot4) == "Paras")
            {
                b4.image.sprite = ui.paras;
            }
            else if ((p.Slot4) == "Mankey")
            {
                b4.image.sprite = ui.mankey;
            }
            else if ((p.Slot4) == "Growlithe")
            {
                b4.image.sprite = ui.growlithe;
            }
            else if ((p.Slot4) == "Abra")
            {
                b4.image.sprite = ui.abra;
            }
            else if ((p.Slot4) == "Geodude")
            {
                b4.image.sprite = ui.geodude;
            }
            else if ((p.Slot4) == "Graveler")
            {
                b4.image.sprite = ui.graveler;
            }
            else if ((p.Slot4) == "Onix")
            {
                b4.image.sprite = ui.onix;
            }


            // Slot 5

            if ((p.Slot5) == "Bulbasaur")
            {
                // Slot 5 chain. The sprite comes from a field on ui, so if that field is
                // unassigned on the UIHolder, the button receives no sprite.
                b5.image.sprite = ui.bulbasaur;
            }
            else if ((p.Slot5) == "Ivysaur")
            {
                b5.image.sprite = ui.ivysaur;
            }
            else if ((p.Slot5) == "Venusaur")
            {
                b5.image.sprite = ui.venusaur;
            }
            else if ((p.Slot5) == "Charmander")
            {
                b5.image.sprite = ui.charmander;
            }
            else if ((p.Slot5) == "Charmeleon")
            {
                b5.image.sprite = ui.charmeleon;
            }
            else if ((p.Slot5) == "Charizard")
            {
                b5.image.sprite = ui.charizard;
            }
            else if ((p.Slot5) == "Squirtle")
            {
                b5.image.sprite = ui.squirtle;
            }
            else if ((p.Slot5) == "Wartortle")
            {
                b5.image.sprite = ui.wartortle;
            }
            else if ((p.Slot5) == "Blastoise")
            {
                b5.image.sprite = ui.blastoise;
            }
            else if ((p.Slot5) == "Caterpie")
            {
                b5.image.sprite = ui.caterpie;
            }
            else if ((p.Slot5) == "Metapod")
            {
                b5.image.sprite = ui.metapad;
            }
            else if ((p.Slot5) == "Pidgey")
            {
                b5.image.sprite = ui.pidgey;
            }
            else if ((p.Slot5) == "Pidgeotto")
            {
                b5.image.sprite = ui.pidgeotto;
            }
            else if ((p.Slot5) == "Pidgeot")
            {
                b5.image.sprite = ui.pidgeot;
            }
            else if ((p.Slot5) == "Rattata")
            {
                b5.image.sprite = ui.rattata;
            }
            else if ((p.Slot5) == "Raticate")
            {
                b5.image.sprite = ui.raticate;
            }
            else if ((p.Slot5) == "Spearow")
            {
                b5.image.sprite = ui.spearow;
            }
            else if ((p.Slot5) == "Fearow")
            {
                b5.image.sprite = ui.fearow;
            }
            else if ((p.Slot5) == "Ekans")
            {
                b5.image.sprite = ui.ekans;
            }
            else if ((p.Slot5) == "Arbok")
            {
                b5.image.sprite = ui.arbok;
            }
            else if ((p.Slot5) == "Pikachu")
            {
                b5.image.sprite = ui.pikachu;
            }
            else if ((p.Slot5) == "Nidoran")
            {
                b5.image.sprite = ui.nidoran;
            }
            else if ((p.Slot5) == "Nidorina")
            {
                b5.image.sprite = ui.nidorina;
            }
            else if ((p.Slot5) == "Nidoqueen")
            {
            }
            else if ((p.Slot5) == "Jigglypuff")
            {
                b5.image.sprite = ui.jiggly;
            }
            else if ((p.Slot5) == "Zubat")
            {
                b5.image.sprite = ui.zubat;
            }
            else if ((p.Slot5) == "Golbat")
            {
                b5.image.sprite = ui.golbat;
            }
            else if ((p.Slot5) == "Paras")
            {
                b5.image.sprite = ui.paras;
            }
            else if ((p.Slot5) == "Mankey")
            {
                b5.image.sprite = ui.mankey;
            }
            else if ((p.Slot5) == "Growlithe")
            {
                b5.image.sprite = ui.growlithe;
            }
            else if ((p.Slot5) == "Abra")
            {
                b5.image.sprite = ui.abra;
            }
            else if ((p.Slot5) == "Geodude")
            {
                b5.image.sprite = ui.geodude;
            }
            else if ((p.Slot5) == "Graveler")
            {
                b5.image.sprite = ui.graveler;
            }
            else if ((p.Slot5) == "Onix")
            {
                b5.image.sprite = ui.onix;
            }


            // Slot 6

            if ((p.Slot6) == "Bulbasaur")
            {
                // Slot 6 chain, the last of the story branch. After it, all six story buttons
                // carry species sprites wherever a branch matched.
                b6.image.sprite = ui.bulbasaur;
            }
            else if ((p.Slot6) == "Ivysaur")
            {
                b6.image.sprite = ui.ivysaur;
            }
            else if ((p.Slot6) == "Venusaur")
            {
                b6.image.sprite = ui.venusaur;
            }
            else if ((p.Slot6) == "Charmander")
            {
                b6.image.sprite = ui.charmander;
            }
            else if ((p.Slot6) == "Charmeleon")
            {
                b6.image.sprite = ui.charmeleon;
            }
            else if ((p.Slot6) == "Charizard")
            {
                b6.image.sprite = ui.charizard;
            }
            else if ((p.Slot6) == "Squirtle")
            {
                b6.image.sprite = ui.squirtle;
            }
            else if ((p.Slot6) == "Wartortle")
            {
                b6.image.sprite = ui.wartortle;
            }
            else if ((p.Slot6) == "Blastoise")
            {
                b6.image.sprite = ui.blastoise;
            }
            else if ((p.Slot6) == "Caterpie")
            {
                b6.image.sprite = ui.caterpie;
            }
            else if ((p.Slot6) == "Metapod")
            {
                b6.image.sprite = ui.metapad;
            }
            else if ((p.Slot6) == "Pidgey")
            {
                b6.image.sprite = ui.pidgey;
            }
            else if ((p.Slot6) == "Pidgeotto")
            {
                b6.image.sprite = ui.pidgeotto;
            }
            else if ((p.Slot6) == "Pidgeot")
            {
                b6.image.sprite = ui.pidgeot;
            }
            else if ((p.Slot6) == "Rattata")
            {
                b6.image.sprite = ui.rattata;
            }
            else if ((p.Slot6) == "Raticate")
            {
                b6.image.sprite = ui.raticate;
            }
            else if ((p.Slot6) == "Spearow")
            {
                b6.image.sprite = ui.spearow;
            }
            else if ((p.Slot6) == "Fearow")
            {
                b6.image.sprite = ui.fearow;
            }
            else if ((p.Slot6) == "Ekans")
            {
                b6.image.sprite = ui.ekans;
            }
            else if ((p.Slot6) == "Arbok")
            {
                b6.image.sprite = ui.arbok;
            }
            else if ((p.Slot6) == "Pikachu")
            {
                b6.image.sprite = ui.pikachu;
            }
            else if ((p.Slot6) == "Nidoran")
            {
                b6.image.sprite = ui.nidoran;
            }
            else if ((p.Slot6) == "Nidorina")
            {
                b6.image.sprite = ui.nidorina;
            }
            else if ((p.Slot6) == "Nidoqueen")
            {
            }
            else if ((p.Slot6) == "Jigglypuff")
            {
                b6.image.sprite = ui.jiggly;
            }
            else if ((p.Slot6) == "Zubat")
            {
                b6.image.sprite = ui.zubat;
            }
            else if ((p.Slot6) == "Golbat")
            {
                b6.image.sprite = ui.golbat;
            }
            else if ((p.Slot6) == "Paras")
            {
                b6.image.sprite = ui.paras;
            }
            else if ((p.Slot6) == "Mankey")
            {
                b6.image.sprite = ui.mankey;
            }
            else if ((p.Slot6) == "Growlithe")
            {
                b6.image.sprite = ui.growlithe;
            }
            else if ((p.Slot6) == "Abra")
            {
                b6.image.sprite = ui.abra;
            }
            else if ((p.Slot6) == "Geodude")
            {
                b6.image.sprite = ui.geodude;
            }
            else if ((p.Slot6) == "Graveler")
            {
                b6.image.sprite = ui.graveler;
            }
            else if ((p.Slot6) == "Onix")
            {
                b6.image.sprite = ui.onix;
            }




        }else
        {
            // Online labels read the same device-local keys as story mode, with names taken from P
            // instead of p. P must be set by this point, or these lines throw a
            // NullReferenceException.
            t1.text = ZPlayerPrefs.GetFloat(P.Slot1 + "Health") + "/" + PokemonStats.MaxHealth(P.Slot1, ZPlayerPrefs.GetInt(P.Slot1 + "Level"));
            t2.text = ZPlayerPrefs.GetFloat(P.Slot2 + "Health") + "/" + PokemonStats.MaxHealth(P.Slot2, ZPlayerPrefs.GetInt(P.Slot2 + "Level"));
            t3.text = ZPlayerPrefs.GetFloat(P.Slot3 + "Health") + "/" + PokemonStats.MaxHealth(P.Slot3, ZPlayerPrefs.GetInt(P.Slot3 + "Level"));
            t4.text = ZPlayerPrefs.GetFloat(P.Slot4 + "Health") + "/" + PokemonStats.MaxHealth(P.Slot4, ZPlayerPrefs.GetInt(P.Slot4 + "Level"));
            t5.text = ZPlayerPrefs.GetFloat(P.Slot5 + "Health") + "/" + PokemonStats.MaxHealth(P.Slot5, ZPlayerPrefs.GetInt(P.Slot5 + "Level"));
            t6.text = ZPlayerPrefs.GetFloat(P.Slot6 + "Health") + "/" + PokemonStats.MaxHealth(P.Slot6, ZPlayerPrefs.GetInt(P.Slot6 + "Level"));

            // The online sprite chains mirror the story ones field for field but read from bui.
            // BattleUI therefore has to expose the same species sprite fields that UIHolder does.
            if ((P.Slot1) == "Bulbasaur")
            {
                b1.image.sprite = bui.bulbasaur;
            }
            else if ((P.Slot1) == "Ivysaur")
            {
                b1.image.sprite = bui.ivysaur;
            }
            else if ((P.Slot1) == "Venusaur")
            {
                b1.image.sprite = bui.venusaur;
            }
            else if ((P.Slot1) == "Charmander")
            {
                b1.image.sprite = bui.charmander;
            }
            else if ((P.Slot1) == "Charmeleon")
            {
                b1.image.sprite = bui.charmeleon;
            }
            else if ((P.Slot1) == "Charizard")
            {
                b1.image.sprite = bui.charizard;
            }
            else if ((P.Slot1) == "Squirtle")
            {
                b1.image.sprite = bui.squirtle;
            }
            else if ((P.Slot1) == "Wartortle")
            {
                b1.image.sprite = bui.wartortle;
            }
            else if ((P.Slot1) == "Blastoise")
            {
                b1.image.sprite = bui.blastoise;
            }
            else if ((P.Slot1) == "Caterpie")
            {
                b1.image.sprite = bui.caterpie;
            }
            else if ((P.Slot1) == "Metapod")
            {
                b1.image.sprite = bui.metapad;
            }
            else if ((P.Slot1) == "Pidgey")
            {
                b1.image.sprite = bui.pidgey;
            }
            else if ((P.Slot1) == "Pidgeotto")
            {
                b1.image.sprite = bui.pidgeotto;
            }
            else if ((P.Slot1) == "Pidgeot")
            {
                b1.image.sprite = bui.pidgeot;
            }
            else if ((P.Slot1) == "Rattata")
            {
                b1.image.sprite = bui.rattata;
            }
            else if ((P.Slot1) == "Raticate")
            {
                b1.image.sprite = bui.raticate;
            }
            else if ((P.Slot1) == "Spearow")
            {
                b1.image.sprite = bui.spearow;
            }
            else if ((P.Slot1) == "Fearow")
            {
                b1.image.sprite = bui.fearow;
            }
            else if ((P.Slot1) == "Ekans")
            {
                b1.image.sprite = bui.ekans;
            }
            else if ((P.Slot1) == "Arbok")
            {
                b1.image.sprite = bui.arbok;
            }
            else if ((P.Slot1) == "Pikachu")
            {
                b1.image.sprite = bui.pikachu;
            }
            else if ((P.Slot1) == "Nidoran")
            {
                b1.image.sprite = bui.nidoran;
            }
            else if ((P.Slot1) == "Nidorina")
            {
                b1.image.sprite = bui.nidorina;
            }
            else if ((P.Slot1) == "Nidoqueen")
            {
            }
            else if ((P.Slot1) == "Jigglypuff")
            {
                b1.image.sprite = bui.jiggly;
            }
            else if ((P.Slot1) == "Zubat")
            {
                b1.image.sprite = bui.zubat;
            }
            else if ((P.Slot1) == "Golbat")
            {
                b1.image.sprite = bui.golbat;
            }
            else if ((P.Slot1) == "Paras")
            {
                b1.image.sprite = bui.paras;
            }
            else if ((P.Slot1) == "Mankey")
            {
                b1.image.sprite = bui.mankey;
            }
            else if ((P.Slot1) == "Growlithe")
            {
                b1.image.sprite = bui.growlithe;
            }
            else if ((P.Slot1) == "Abra")
            {
                b1.image.sprite = bui.abra;
            }
            else if ((P.Slot1) == "Geodude")
            {
                b1.image.sprite = bui.geodude;
            }
            else if ((P.Slot1) == "Graveler")
            {
                b1.image.sprite = bui.graveler;
            }
            else if ((P.Slot1) == "Onix")
            {
                b1.image.sprite = bui.onix;
            }

            // Slot 2

            if ((P.Slot2) == "Bulbasaur")
            {
                // Slot 2 online chain. It is identical in order and matching to slot 1's, writing
                // to b2 from bui.
                b2.image.sprite = bui.bulbasaur;
            }
            else if ((P.Slot2) == "Ivysaur")
            {
                b2.image.sprite = bui.ivysaur;
            }
            else if ((P.Slot2) == "Venusaur")
            {
                b2.image.sprite = bui.venusaur;
            }
            else if ((P.Slot2) == "Charmander")
            {
                b2.image.sprite = bui.charmander;
            }
            else if ((P.Slot2) == "Charmeleon")
            {
                b2.image.sprite = bui.charmeleon;
            }
            else if ((P.Slot2) == "Charizard")
            {
                b2.image.sprite = bui.charizard;
            }
            else if ((P.Slot2) == "Squirtle")
            {
                b2.image.sprite = bui.squirtle;
            }
            else if ((P.Slot2) == "Wartortle")
            {
                b2.image.sprite = bui.wartortle;
            }
            else if ((P.Slot2) == "Blastoise")
            {
                b2.image.sprite = bui.blastoise;
            }
            else if ((P.Slot2) == "Caterpie")
            {
                b2.image.sprite = bui.caterpie;
            }
            else if ((P.Slot2) == "Metapod")
            {
                b2.image.sprite = bui.metapad;
            }
            else if ((P.Slot2) == "Pidgey")
            {
                b2.image.sprite = bui.pidgey;
            }
            else if ((P.Slot2) == "Pidgeotto")
            {
                b2.image.sprite = bui.pidgeotto;
            }
            else if ((P.Slot2) == "Pidgeot")
            {
                b2.image.sprite = bui.pidgeot;
            }
            else if ((P.Slot2) == "Rattata")
            {
                b2.image.sprite = bui.rattata;
            }
            else if ((P.Slot2) == "Raticate")
            {
                b2.image.sprite = bui.raticate;
            }
            else if ((P.Slot2) == "Spearow")
            {
                b2.image.sprite = bui.spearow;
            }
            else if ((P.Slot2) == "Fearow")
            {
                b2.image.sprite = bui.fearow;
            }
            else if ((P.Slot2) == "Ekans")
            {
                b2.image.sprite = bui.ekans;
            }
            else if ((P.Slot2) == "Arbok")
            {
                b2.image.sprite = bui.arbok;
            }
            else if ((P.Slot2) == "Pikachu")
            {
                b2.image.sprite = bui.pikachu;
            }
            else if ((P.Slot2) == "Nidoran")
            {
                b2.image.sprite = bui.nidoran;
            }
            else if ((P.Slot2) == "Nidorina")
            {
                b2.image.sprite = bui.nidorina;
            }
            else if ((P.Slot2) == "Nidoqueen")
            {
            }
            else if ((P.Slot2) == "Jigglypuff")
            {
                b2.image.sprite = bui.jiggly;
            }
            else if ((P.Slot2) == "Zubat")
            {
                b2.image.sprite = bui.zubat;
            }
            else if ((P.Slot2) == "Golbat")
            {
                b2.image.sprite = bui.golbat;
            }
            else if ((P.Slot2) == "Paras")
            {
                b2.image.sprite = bui.paras;
            }
            else if ((P.Slot2) == "Mankey")
            {
                b2.image.sprite = bui.mankey;
            }
            else if ((P.Slot2) == "Growlithe")
            {
                b2.image.sprite = bui.growlithe;
            }
            else if ((P.Slot2) == "Abra")
            {
                b2.image.sprite = bui.abra;
            }
            else if ((P.Slot2) == "Geodude")
            {
                b2.image.sprite = bui.geodude;
            }
            else if ((P.Slot2) == "Graveler")
            {
                b2.image.sprite = bui.graveler;
            }
            else if ((P.Slot2) == "Onix")
            {
                b2.image.sprite = bui.onix;
            }


            // Slot3
            if ((P.Slot3) == "Bulbasaur")
            {
                // Slot 3 online chain. A name that matches no branch leaves b3's current sprite in
                // place.
                b3.image.sprite = bui.bulbasaur;
            }
            else if ((P.Slot3) == "Ivysaur")
            {
                b3.image.sprite = bui.ivysaur;
            }
            else if ((P.Slot3) == "Venusaur")
            {
                b3.image.sprite = bui.venusaur;
            }
            else if ((P.Slot3) == "Charmander")
            {
                b3.image.sprite = bui.charmander;
            }
            else if ((P.Slot3) == "Charmeleon")
            {
                b3.image.sprite = bui.charmeleon;
            }
            else if ((P.Slot3) == "Charizard")
            {
                b3.image.sprite = bui.charizard;
            }
            else if ((P.Slot3) == "Squirtle")
            {
                b3.image.sprite = bui.squirtle;
            }
            else if ((P.Slot3) == "Wartortle")
            {
                b3.image.sprite = bui.wartortle;
            }
            else if ((P.Slot3) == "Blastoise")
            {
                b3.image.sprite = bui.blastoise;
            }
            else if ((P.Slot3) == "Caterpie")
            {
                b3.image.sprite = bui.caterpie;
            }
            else if ((P.Slot3) == "Metapod")
            {
                b3.image.sprite = bui.metapad;
            }
            else if ((P.Slot3) == "Pidgey")
            {
                b3.image.sprite = bui.pidgey;
            }
            else if ((P.Slot3) == "Pidgeotto")
            {
                b3.image.sprite = bui.pidgeotto;
            }
            else if ((P.Slot3) == "Pidgeot")
            {
                b3.image.sprite = bui.pidgeot;
            }
            else if ((P.Slot3) == "Rattata")
            {
                b3.image.sprite = bui.rattata;
            }
            else if ((P.Slot3) == "Raticate")
            {
                b3.image.sprite = bui.raticate;
            }
            else if ((P.Slot3) == "Spearow")
            {
                b3.image.sprite = bui.spearow;
            }
            else if ((P.Slot3) == "Fearow")
            {
                b3.image.sprite = bui.fearow;
            }
            else if ((P.Slot3) == "Ekans")
            {
                b3.image.sprite = bui.ekans;
            }
            else if ((P.Slot3) == "Arbok")
            {
                b3.image.sprite = bui.arbok;
            }
            else if ((P.Slot3) == "Pikachu")
            {
                b3.image.sprite = bui.pikachu;
            }
            else if ((P.Slot3) == "Nidoran")
            {
                b3.image.sprite = bui.nidoran;
            }
            else if ((P.Slot3) == "Nidorina")
            {
                b3.image.sprite = bui.nidorina;
            }
            else if ((P.Slot3) == "Nidoqueen")
            {
            }
            else if ((P.Slot3) == "Jigglypuff")
            {
                b3.image.sprite = bui.jiggly;
            }
            else if ((P.Slot3) == "Zubat")
            {
                b3.image.sprite = bui.zubat;
            }
            else if ((P.Slot3) == "Golbat")
            {
                b3.image.sprite = bui.golbat;
            }
            else if ((P.Slot3) == "Paras")
            {
                b3.image.sprite = bui.paras;
            }
            else if ((P.Slot3) == "Mankey")
            {
                b3.image.sprite = bui.mankey;
            }
            else if ((P.Slot3) == "Growlithe")
            {
                b3.image.sprite = bui.growlithe;
            }
            else if ((P.Slot3) == "Abra")
            {
                b3.image.sprite = bui.abra;
            }
            else if ((P.Slot3) == "Geodude")
            {
                b3.image.sprite = bui.geodude;
            }
            else if ((P.Slot3) == "Graveler")
            {
                b3.image.sprite = bui.graveler;
            }
            else if ((P.Slot3) == "Onix")
            {
                b3.image.sprite = bui.onix;
            }


            // Slot 4

            if ((P.Slot4) == "Bulbasaur")
            {
                // Slot 4 online chain. The result depends only on P.Slot4 and bui, never on
                // health.
                b4.image.sprite = bui.bulbasaur;
            }
            else if ((P.Slot4) == "Ivysaur")
            {
                b4.image.sprite = bui.ivysaur;
            }
            else if ((P.Slot4) == "Venusaur")
            {
                b4.image.sprite = bui.venusaur;
            }
            else if ((P.Slot4) == "Charmander")
            {
                b4.image.sprite = bui.charmander;
            }
            else if ((P.Slot4) == "Charmeleon")
            {
                b4.image.sprite = bui.charmeleon;
            }
            else if ((P.Slot4) == "Charizard")
            {
                b4.image.sprite = bui.charizard;
            }
            else if ((P.Slot4) == "Squirtle")
            {
                b4.image.sprite = bui.squirtle;
            }
            else if ((P.Slot4) == "Wartortle")
            {
                b4.image.sprite = bui.wartortle;
            }
            else if ((P.Slot4) == "Blastoise")
            {
                b4.image.sprite = bui.blastoise;
            }
            else if ((P.Slot4) == "Caterpie")
            {
                b4.image.sprite = bui.caterpie;
            }
            else if ((P.Slot4) == "Metapod")
            {
                b4.image.sprite = bui.metapad;
            }
            else if ((P.Slot4) == "Pidgey")
            {
                b4.image.sprite = bui.pidgey;
            }
            else if ((P.Slot4) == "Pidgeotto")
            {
                b4.image.sprite = bui.pidgeotto;
            }
            else if ((P.Slot4) == "Pidgeot")
            {
                b4.image.sprite = bui.pidgeot;
            }
            else if ((P.Slot4) == "Rattata")
            {
                b4.image.sprite = bui.rattata;
            }
            else if ((P.Slot4) == "Raticate")
            {
                b4.image.sprite = bui.raticate;
            }
            else if ((P.Slot4) == "Spearow")
            {
                b4.image.sprite = bui.spearow;
            }
            else if ((P.Slot4) == "Fearow")
            {
                b4.image.sprite = bui.fearow;
            }
            else if ((P.Slot4) == "Ekans")
            {
                b4.image.sprite = bui.ekans;
            }
            else if ((P.Slot4) == "Arbok")
            {
                b4.image.sprite = bui.arbok;
            }
            else if ((P.Slot4) == "Pikachu")
            {
                b4.image.sprite = bui.pikachu;
            }
            else if ((P.Slot4) == "Nidoran")
            {
                b4.image.sprite = bui.nidoran;
            }
            else if ((P.Slot4) == "Nidorina")
            {
                b4.image.sprite = bui.nidorina;
            }
            else if ((P.Slot4) == "Nidoqueen")
            {
            }
            else if ((P.Slot4) == "Jigglypuff")
            {
                b4.image.sprite = bui.jiggly;
            }
            else if ((P.Slot4) == "Zubat")
            {
                b4.image.sprite = bui.zubat;
            }
            else if ((P.Slot4) == "Golbat")
            {
                b4.image.sprite = bui.golbat;
            }
            else if ((P.Slot4) == "Paras")
            {
                b4.image.sprite = bui.paras;
            }
            else if ((P.Slot4) == "Mankey")
            {
                b4.image.sprite = bui.mankey;
            }
            else if ((P.Slot4) == "Growlithe")
            {
                b4.image.sprite = bui.growlithe;
            }
            else if ((P.Slot4) == "Abra")
            {
                b4.image.sprite = bui.abra;
            }
            else if ((P.Slot4) == "Geodude")
            {
                b4.image.sprite = bui.geodude;
            }
            else if ((P.Slot4) == "Graveler")
            {
                b4.image.sprite = bui.graveler;
            }
            else if ((P.Slot4) == "Onix")
            {
                b4.image.sprite = bui.onix;
            }


            // Slot 5

            if ((P.Slot5) == "Bulbasaur")
            {
                // Slot 5 online chain. At most one assignment runs, since the first exact match
                // ends the chain.
                b5.image.sprite = bui.bulbasaur;
            }
            else if ((P.Slot5) == "Ivysaur")
            {
                b5.image.sprite = bui.ivysaur;
            }
            else if ((P.Slot5) == "Venusaur")
            {
                b5.image.sprite = bui.venusaur;
            }
            else if ((P.Slot5) == "Charmander")
            {
                b5.image.sprite = bui.charmander;
            }
            else if ((P.Slot5) == "Charmeleon")
            {
                b5.image.sprite = bui.charmeleon;
            }
            else if ((P.Slot5) == "Charizard")
            {
                b5.image.sprite = bui.charizard;
            }
            else if ((P.Slot5) == "Squirtle")
            {
                b5.image.sprite = bui.squirtle;
            }
            else if ((P.Slot5) == "Wartortle")
            {
                b5.image.sprite = bui.wartortle;
            }
            else if ((P.Slot5) == "Blastoise")
            {
                b5.image.sprite = bui.blastoise;
            }
            else if ((P.Slot5) == "Caterpie")
            {
                b5.image.sprite = bui.caterpie;
            }
            else if ((P.Slot5) == "Metapod")
            {
                b5.image.sprite = bui.metapad;
            }
            else if ((P.Slot5) == "Pidgey")
            {
                b5.image.sprite = bui.pidgey;
            }
            else if ((P.Slot5) == "Pidgeotto")
            {
                b5.image.sprite = bui.pidgeotto;
            }
            else if ((P.Slot5) == "Pidgeot")
            {
                b5.image.sprite = bui.pidgeot;
            }
            else if ((P.Slot5) == "Rattata")
            {
                b5.image.sprite = bui.rattata;
            }
            else if ((P.Slot5) == "Raticate")
            {
                b5.image.sprite = bui.raticate;
            }
            else if ((P.Slot5) == "Spearow")
            {
                b5.image.sprite = bui.spearow;
            }
            else if ((P.Slot5) == "Fearow")
            {
                b5.image.sprite = bui.fearow;
            }
            else if ((P.Slot5) == "Ekans")
            {
                b5.image.sprite = bui.ekans;
            }
            else if ((P.Slot5) == "Arbok")
            {
                b5.image.sprite = bui.arbok;
            }
            else if ((P.Slot5) == "Pikachu")
            {
                b5.image.sprite = bui.pikachu;
            }
            else if ((P.Slot5) == "Nidoran")
            {
                b5.image.sprite = bui.nidoran;
            }
            else if ((P.Slot5) == "Nidorina")
            {
                b5.image.sprite = bui.nidorina;
            }
            else if ((P.Slot5) == "Nidoqueen")
            {
            }
            else if ((P.Slot5) == "Jigglypuff")
            {
                b5.image.sprite = bui.jiggly;
            }
            else if ((P.Slot5) == "Zubat")
            {
                b5.image.sprite = bui.zubat;
            }
            else if ((P.Slot5) == "Golbat")
            {
                b5.image.sprite = bui.golbat;
            }
            else if ((P.Slot5) == "Paras")
            {
                b5.image.sprite = bui.paras;
            }
            else if ((P.Slot5) == "Mankey")
            {
                b5.image.sprite = bui.mankey;
            }
            else if ((P.Slot5) == "Growlithe")
            {
                b5.image.sprite = bui.growlithe;
            }
            else if ((P.Slot5) == "Abra")
            {
                b5.image.sprite = bui.abra;
            }
            else if ((P.Slot5) == "Geodude")
            {
                b5.image.sprite = bui.geodude;
            }
            else if ((P.Slot5) == "Graveler")
            {
                b5.image.sprite = bui.graveler;
            }
            else if ((P.Slot5) == "Onix")
            {
                b5.image.sprite = bui.onix;
            }


            // Slot 6

            if ((P.Slot6) == "Bulbasaur")
            {
                // Slot 6 online chain, the end of Check. The availability pass that follows then
                // adjusts labels and clickability, but never sprites.
                b6.image.sprite = bui.bulbasaur;
            }
            else if ((P.Slot6) == "Ivysaur")
            {
                b6.image.sprite = bui.ivysaur;
            }
            else if ((P.Slot6) == "Venusaur")
            {
                b6.image.sprite = bui.venusaur;
            }
            else if ((P.Slot6) == "Charmander")
            {
                b6.image.sprite = bui.charmander;
            }
            else if ((P.Slot6) == "Charmeleon")
            {
                b6.image.sprite = bui.charmeleon;
            }
            else if ((P.Slot6) == "Charizard")
            {
                b6.image.sprite = bui.charizard;
            }
            else if ((P.Slot6) == "Squirtle")
            {
                b6.image.sprite = bui.squirtle;
            }
            else if ((P.Slot6) == "Wartortle")
            {
                b6.image.sprite = bui.wartortle;
            }
            else if ((P.Slot6) == "Blastoise")
            {
                b6.image.sprite = bui.blastoise;
            }
            else if ((P.Slot6) == "Caterpie")
            {
                b6.image.sprite = bui.caterpie;
            }
            else if ((P.Slot6) == "Metapod")
            {
                b6.image.sprite = bui.metapad;
            }
            else if ((P.Slot6) == "Pidgey")
            {
                b6.image.sprite = bui.pidgey;
            }
            else if ((P.Slot6) == "Pidgeotto")
            {
                b6.image.sprite = bui.pidgeotto;
            }
            else if ((P.Slot6) == "Pidgeot")
            {
                b6.image.sprite = bui.pidgeot;
            }
            else if ((P.Slot6) == "Rattata")
            {
                b6.image.sprite = bui.rattata;
            }
            else if ((P.Slot6) == "Raticate")
            {
                b6.image.sprite = bui.raticate;
            }
            else if ((P.Slot6) == "Spearow")
            {
                b6.image.sprite = bui.spearow;
            }
            else if ((P.Slot6) == "Fearow")
            {
                b6.image.sprite = bui.fearow;
            }
            else if ((P.Slot6) == "Ekans")
            {
                b6.image.sprite = bui.ekans;
            }
            else if ((P.Slot6) == "Arbok")
            {
                b6.image.sprite = bui.arbok;
            }
            else if ((P.Slot6) == "Pikachu")
            {
                b6.image.sprite = bui.pikachu;
            }
            else if ((P.Slot6) == "Nidoran")
            {
                b6.image.sprite = bui.nidoran;
            }
            else if ((P.Slot6) == "Nidorina")
            {
                b6.image.sprite = bui.nidorina;
            }
            else if ((P.Slot6) == "Nidoqueen")
            {
            }
            else if ((P.Slot6) == "Jigglypuff")
            {
                b6.image.sprite = bui.jiggly;
            }
            else if ((P.Slot6) == "Zubat")
            {
                b6.image.sprite = bui.zubat;
            }
            else if ((P.Slot6) == "Golbat")
            {
                b6.image.sprite = bui.golbat;
            }
            else if ((P.Slot6) == "Paras")
            {
                b6.image.sprite = bui.paras;
            }
            else if ((P.Slot6) == "Mankey")
            {
                b6.image.sprite = bui.mankey;
            }
            else if ((P.Slot6) == "Growlithe")
            {
                b6.image.sprite = bui.growlithe;
            }
            else if ((P.Slot6) == "Abra")
            {
                b6.image.sprite = bui.abra;
            }
            else if ((P.Slot6) == "Geodude")
            {
                b6.image.sprite = bui.geodude;
            }
            else if ((P.Slot6) == "Graveler")
            {
                b6.image.sprite = bui.graveler;
            }
            else if ((P.Slot6) == "Onix")
            {
                b6.image.sprite = bui.onix;
            }


        }
       
    }

    /// <summary>
    /// Public way to hide the panel. Deactivating does no refresh itself; the next SetActive(true)
    /// on this object runs OnEnable, which rebuilds every slot and restarts the "SwitchPanelUp"
    /// animation from the start.
    /// </summary>
    public void TurnOff ()
    {
        gameObject.SetActive(false);
    }
}
