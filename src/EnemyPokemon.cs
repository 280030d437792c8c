/*
 * Holds an enemy creature's level; the Battle scenes set it to 4.
 */
using UnityEngine;

public class EnemyPokemon : MonoBehaviour
{
    public int Level;
}
