using UnityEngine;

/// <summary>
/// A player's team in crafted and online battles.
/// </summary>
public class BattlePlayer : MonoBehaviour
{
    public string Slot1 = string.Empty;
    public string Slot2 = string.Empty;
    public string Slot3 = string.Empty;
    public string Slot4 = string.Empty;
    public string Slot5 = string.Empty;
    public string Slot6 = string.Empty;
    public Pokemon currentPokemonClass;

    public enum BiomeType { Castle }
}
