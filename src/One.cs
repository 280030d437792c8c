using UnityEngine;

/// <summary>
/// Battle controller of scene "1".
/// </summary>
public class One : MonoBehaviour
{
    public Stat Stat_ = new Stat();
    public Pokemon currentPokemonClass;
    public EnemyPokemon CurrentEnemyPokemonClass;
    public HealthBar EnemyBar;
}
