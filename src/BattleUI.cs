/// <summary>
/// The battle canvas's portraits, set in the Inspector.
/// </summary>
public class BattleUI : PortraitHolder
{
}
