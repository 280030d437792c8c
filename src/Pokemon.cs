/*
 * Holds the player's own battle creature's level; the Battle scenes set it to 5.
 */
using UnityEngine;

public class Pokemon : MonoBehaviour
{
    public int Level;
}
