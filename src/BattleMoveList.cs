using UnityEngine;

/// <summary>
/// Battle controller of scene "Battle"; the own level comes from the BattlePlayer.
/// </summary>
public class BattleMoveList : MonoBehaviour
{
    public Stat Stat_ = new Stat();
    public EnemyPokemon CurrentEnemyPokemonClass;
}
