/// <summary>
/// Ad zone ids. These are placeholders: the real ids belong to the game's ad account.
/// </summary>
public static class Constants
{
    public const string InterstitialZoneID = "interstitial-zone";
    public const string InterstitialStory = "story-interstitial-zone";
    public const string DIAMONDV4VCID = "diamond-reward-zone";
    public const string GOLDV4VCID = "gold-reward-zone";
}
