/*
 * A persistent singleton that caches biome prefabs by enum name and instantiates the chosen one as
 * the current biome. Each spawn method registers its prefab under T.ToString() on first use, then
 * instantiates from the dictionary and keeps the result in CurrentBiome. The static Delete
 * destroys CurrentBiome through the instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Biomes : MonoBehaviour
{
    /// <summary>
    /// Keyed by the enum's ToString name, so the story and craft enums share one map. An entry is
    /// added once and later calls reuse it.
    /// </summary>
    private Dictionary<string, GameObject> Biome = new Dictionary<string, GameObject>();
    public GameObject Grass;
    public GameObject Cave;
    public GameObject Mountain;
    public GameObject Misty;
    public GameObject Brock;
    public GameObject Water;
    public GameObject Craft;
    [HideInInspector] public GameObject CurrentBiome;
    public static Biomes instance;

    private void Awake()
    {
        // The object survives scene loads, and instance is overwritten by whichever copy wakes
        // last.
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    public void SpawnBiomeStory(Player_Story.BiomeType T)
    {
        switch (T)
        {
            case Player_Story.BiomeType.Grass:
                if (!Biome.ContainsKey(T.ToString()))
                {
                    Biome.Add(T.ToString(), Grass);
                }
                break;

            case Player_Story.BiomeType.Mountain:
                if (!Biome.ContainsKey(T.ToString()))
                {
                    Biome.Add(T.ToString(), Mountain);
                }
                break;

            case Player_Story.BiomeType.Cave:
                if (!Biome.ContainsKey(T.ToString()))
                {
                    Biome.Add(T.ToString(), Cave);
                }
                break;

            case Player_Story.BiomeType.MistyGym:
                if (!Biome.ContainsKey(T.ToString()))
                {
                    Biome.Add(T.ToString(), Misty);
                }
                break;

            case Player_Story.BiomeType.BrockGym:
                if (!Biome.ContainsKey(T.ToString()))
                {
                    Biome.Add(T.ToString(), Brock);
                }
                break;

            case Player_Story.BiomeType.Water:
                if (!Biome.ContainsKey(T.ToString()))
                {
                    Biome.Add(T.ToString(), Water);
                }
                break;
        }
        // Only the six listed types get an entry, so any other value reaches this lookup with no
        // key and throws KeyNotFoundException.
        CurrentBiome = Instantiate(Biome[T.ToString()]);
    }

    public GameObject SpawnBiomeCraft(BattlePlayer.BiomeType T)
    {
        if (T == BattlePlayer.BiomeType.Castle)
        {
            if (!Biome.ContainsKey(T.ToString()))
            {
                Biome.Add(T.ToString(), Craft);
            }
        }
        // Only Castle is registered here. The returned object is the same one stored in
        // CurrentBiome.
        CurrentBiome = Instantiate(Biome[T.ToString()]);
        return CurrentBiome;
    }

    public static void Delete()
    {
        Destroy(instance.CurrentBiome);
        instance.CurrentBiome = null;
    }
}
