using UnityEngine;

/// <summary>
/// The story player's team, read from PlayerPrefs "Slot1"…"Slot6" (an empty string for an empty
/// slot), and the time left on a repel spray.
/// </summary>
public class Player_Story : MonoBehaviour
{
    public string Slot1 = string.Empty;
    public string Slot2 = string.Empty;
    public string Slot3 = string.Empty;
    public string Slot4 = string.Empty;
    public string Slot5 = string.Empty;
    public string Slot6 = string.Empty;
    public string currentPokemon;
    public float RepelTime;
    public UltimateJoystick UJ;
    public FirstPersonController FP;

    public enum BiomeType { Grass, Mountain, Cave, MistyGym, BrockGym, Water }

    void Awake()
    {
        Slot1 = PlayerPrefs.GetString("Slot1");
        Slot2 = PlayerPrefs.GetString("Slot2");
        Slot3 = PlayerPrefs.GetString("Slot3");
        Slot4 = PlayerPrefs.GetString("Slot4");
        Slot5 = PlayerPrefs.GetString("Slot5");
        Slot6 = PlayerPrefs.GetString("Slot6");
    }

    void Update()
    {
        if (RepelTime > 0)
        {
            RepelTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Puts the creature in slot 1 to 6 and saves it under that slot's key.
    /// </summary>
    public void RecievePokemon(int slot, string pokemon)
    {
        switch (slot)
        {
            case 1: Slot1 = pokemon;
                break;
            case 2: Slot2 = pokemon;
                break;
            case 3: Slot3 = pokemon;
                break;
            case 4: Slot4 = pokemon;
                break;
            case 5: Slot5 = pokemon;
                break;
            case 6: Slot6 = pokemon;
                break;
        }
        PlayerPrefs.SetString("Slot" + slot, pokemon);
    }
}
