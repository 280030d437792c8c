/*
 * Maps creature names to portrait sprites held as one field per creature. The class is the shared
 * base of BattleUI, and PanelSync asks UIHolder's Portrait to fill its team images, keeping an
 * image unchanged when the answer is null.
 */
using UnityEngine;

/// <summary>
/// One portrait sprite per creature, set in the Inspector; UIHolder and BattleUI both hold them.
/// </summary>
public class PortraitHolder : MonoBehaviour
{
    public Sprite bulbasaur;
    public Sprite ivysaur;
    public Sprite venusaur;
    public Sprite charmander;
    public Sprite charmeleon;
    public Sprite charizard;
    public Sprite squirtle;
    public Sprite wartortle;
    public Sprite blastoise;
    public Sprite caterpie;
    /// <summary>
    /// This field serves the name "Metapod".
    /// </summary>
    public Sprite metapad;
    public Sprite pidgey;
    public Sprite pidgeotto;
    public Sprite pidgeot;
    public Sprite rattata;
    public Sprite raticate;
    public Sprite spearow;
    public Sprite fearow;
    public Sprite ekans;
    public Sprite arbok;
    public Sprite pikachu;
    public Sprite nidoran;
    public Sprite nidorina;
    /// <summary>
    /// This field serves the name "Jigglypuff".
    /// </summary>
    public Sprite jiggly;
    public Sprite zubat;
    public Sprite golbat;
    public Sprite paras;
    public Sprite mankey;
    public Sprite growlithe;
    public Sprite abra;
    public Sprite geodude;
    public Sprite graveler;
    public Sprite onix;

    /// <summary>
    /// The portrait for a creature's name, by the pairs SwitchPanel uses; null for a name with none
    /// (Nidoqueen among them).
    /// </summary>
    public Sprite Portrait(string pokemon)
    {
        // Matching is exact and case-sensitive. A null string also falls to default, so empty
        // slots, lowercase names and any name missing here give null. A portrait field left unset
        // also returns null, which PanelSync treats the same way.
        switch (pokemon)
        {
            case "Bulbasaur": return bulbasaur;
            case "Ivysaur": return ivysaur;
            case "Venusaur": return venusaur;
            case "Charmander": return charmander;
            case "Charmeleon": return charmeleon;
            case "Charizard": return charizard;
            case "Squirtle": return squirtle;
            case "Wartortle": return wartortle;
            case "Blastoise": return blastoise;
            case "Caterpie": return caterpie;
            case "Metapod": return metapad;
            case "Pidgey": return pidgey;
            case "Pidgeotto": return pidgeotto;
            case "Pidgeot": return pidgeot;
            case "Rattata": return rattata;
            case "Raticate": return raticate;
            case "Spearow": return spearow;
            case "Fearow": return fearow;
            case "Ekans": return ekans;
            case "Arbok": return arbok;
            case "Pikachu": return pikachu;
            case "Nidoran": return nidoran;
            case "Nidorina": return nidorina;
            case "Jigglypuff": return jiggly;
            case "Zubat": return zubat;
            case "Golbat": return golbat;
            case "Paras": return paras;
            case "Mankey": return mankey;
            case "Growlithe": return growlithe;
            case "Abra": return abra;
            case "Geodude": return geodude;
            case "Graveler": return graveler;
            case "Onix": return onix;
            default: return null;
        }
    }
}
