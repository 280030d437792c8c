/*
 * Turns creature names into a next evolution or a maximum health using two fixed tables. Both
 * lookups are exact and case-sensitive, and a null or missing name falls back rather than
 * throwing.
 */
using System.Collections.Generic;

public static class PokemonStats
{
    /// <summary>
    /// A name missing here, whether unknown or empty, gives MaxHealth 0.
    /// </summary>
    static readonly Dictionary<string, int> BaseHP = new Dictionary<string, int>
    {
        { "Bulbasaur", 45 }, { "Ivysaur", 60 }, { "Venusaur", 80 },
        { "Charmander", 39 }, { "Charmeleon", 58 }, { "Charizard", 78 },
        { "Squirtle", 44 }, { "Wartortle", 59 }, { "Blastoise", 79 },
        { "Caterpie", 45 }, { "Metapod", 50 },
        { "Pidgey", 40 }, { "Pidgeotto", 63 }, { "Pidgeot", 83 },
        { "Rattata", 30 }, { "Raticate", 55 },
        { "Spearow", 40 }, { "Fearow", 65 },
        { "Ekans", 35 }, { "Arbok", 60 },
        { "Pikachu", 35 },
        { "Nidoran", 55 }, { "Nidorina", 70 }, { "Nidoqueen", 90 },
        { "Jigglypuff", 115 },
        { "Zubat", 40 }, { "Golbat", 75 },
        { "Paras", 35 }, { "Mankey", 40 }, { "Primeape", 65 }, { "Growlithe", 55 }, { "Abra", 25 },
        { "Geodude", 40 }, { "Graveler", 55 }, { "Onix", 35 },
    };

    /// <summary>
    /// Names with no entry are final forms; Nidorina has none, so the Nidoran line stops there.
    /// </summary>
    static readonly Dictionary<string, string> Evolution = new Dictionary<string, string>
    {
        { "Bulbasaur", "Ivysaur" }, { "Ivysaur", "Venusaur" },
        { "Charmander", "Charmeleon" }, { "Charmeleon", "Charizard" },
        { "Squirtle", "Wartortle" }, { "Wartortle", "Blastoise" },
        { "Caterpie", "Metapod" },
        { "Pidgey", "Pidgeotto" }, { "Pidgeotto", "Pidgeot" },
        { "Rattata", "Raticate" }, { "Spearow", "Fearow" }, { "Ekans", "Arbok" },
        { "Nidoran", "Nidorina" }, { "Zubat", "Golbat" }, { "Mankey", "Primeape" },
        { "Geodude", "Graveler" },
    };

    /// <summary>
    /// The form the creature evolves into; a final form or an unknown name is returned as it is.
    /// </summary>
    public static string NextForm(string pokemon)
    {
        string next;
        // The null check comes first because Dictionary.TryGetValue throws on a null key.
        return pokemon != null && Evolution.TryGetValue(pokemon, out next) ? next : pokemon;
    }

    /// <summary>
    /// 2 × base HP × level / 100 + level + 10, in whole numbers; an empty or unknown name gives 0.
    /// </summary>
    public static int MaxHealth(string pokemon, int level)
    {
        int hp;
        if (pokemon == null || !BaseHP.TryGetValue(pokemon, out hp))
        {
            return 0;
        }
        // Integer division drops the fraction. Pikachu at level 5 gives 2 × 35 × 5 = 350, then 350
        // / 100 = 3, then 3 + 5 + 10 = 18. Onix at level 4 gives 280 / 100 = 2, then 2 + 4 + 10 =
        // 16.
        return 2 * hp * level / 100 + level + 10;
    }
}
