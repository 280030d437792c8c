using UnityEngine;

/// <summary>
/// Battle controller of scene "3".
/// </summary>
public class MoveList : MonoBehaviour
{
    public Stat Stat_ = new Stat();
    public Pokemon currentPokemonClass;
    public EnemyPokemon CurrentEnemyPokemonClass;
}
