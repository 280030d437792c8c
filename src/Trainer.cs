using UnityEngine;

public class Trainer : MonoBehaviour
{
    public string Name;
    public string SaltyPhrase;
}
