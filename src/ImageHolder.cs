/*
 * Holds public material slots, one per named form plus a separate _mat slot, to be filled in the
 * Inspector. The class defines no methods, so its values come only from the Inspector or from code
 * that writes these public fields.
 */
using UnityEngine;

public class ImageHolder : MonoBehaviour
{
    public Material charmander;
    public Material charmeleon;
    public Material charizard;

    public Material bulbasaur;
    public Material ivysaur;
    public Material venusaur;

    public Material squirtle;
    public Material wartortle;
    public Material blastoise;

    public Material caterpie;
    public Material metapad;
    public Material butterfree;

    public Material beedrill;

    public Material pidgey;
    public Material pidgeotto;
    public Material pidgeot;

    public Material rattata;
    public Material raticate;

    public Material spearow;
    public Material fearow;

    public Material ekans;
    public Material arbok;

    public Material pikachu;
    public Material nidoran;
    public Material nidorina;
    public Material nidoqueen;

    public Material jiggly;
    public Material zubat;
    public Material golbat;

    public Material meowth;
    public Material mankey;
    public Material growlithe;

    public Material abra;
    public Material machop;
    public Material bellsprout;
    public Material geodude;
    public Material graveler;
    public Material magnemite;
    public Material gastly;
    public Material onix;
    public Material cubone;
    public Material paras;

    public Material _mat;
}
