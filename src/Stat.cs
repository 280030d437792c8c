/// <summary>
/// Health of the own creature and, with the _e suffix, of the enemy.
/// </summary>
[System.Serializable]
public class Stat
{
    public float currentVal;
    public float maxVal;
    public float currentVal_e;
    public float maxVal_e;
}
