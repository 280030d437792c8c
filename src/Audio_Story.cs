using UnityEngine;

/// <summary>
/// The story's music by place and the trainers' voice clips, set in the Inspector.
/// </summary>
public class Audio_Story : MonoBehaviour
{
    public AudioClip PalletTown;
    public AudioClip Viridian;
    public AudioClip ViridianForest;
    public AudioClip PewterCity;
    public AudioClip Route2;
    public AudioClip Center;
    public AudioClip Mart;
    public AudioClip Cave;
    public AudioClip BrockGym;
    public AudioClip NetherLution;
    public AudioClip[] voices;
}
