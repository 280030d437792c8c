/*
 * Starts the Map Generator scene and drives the lol panel found there: its label for the
 * VersionBool remote setting, the timing of interstitial ad requests, Throw, craft, Quit, the
 * store buttons and the Bloom effect that a premium purchase switches on. Results are read from
 * Play.Log, object positions and component state.
 */
using System.Linq;
using SIS;
using UnityEngine;
using UnitySampleAssets.ImageEffects;
using Xunit;

public class DebugPanelTests
{
    /// <summary>
    /// The exact log line that counts as one interstitial request; Ads counts only lines equal to
    /// it.
    /// </summary>
    const string Interstitial = "Ad asked for zone interstitial-zone";

    static lol Panel()
    {
        Play.Start("Map Generator");
        return Play.Find<lol>();
    }

    static int Ads() => Play.Log.Count(line => line == Interstitial);

    [Fact]
    public void LabelShowsTheRemoteFlagAndInterstitialsComeAfterTenThenEveryFiftySeconds()
    {
        var panel = Panel();
        Assert.Equal("False", panel.pxAmount.text);
        RemoteSettings.Deliver("VersionBool", true);
        Host.Frame();
        Assert.Equal("True", panel.pxAmount.text);

        // Worked timing: no ad at 9.9 s, the first at 10 s, none more up to 59.9 s and the second
        // at 60 s, fifty seconds after the first.
        Host.Run(9.9f);
        Assert.Equal(0, Ads());
        Host.Run(0.1f);
        Assert.Equal(1, Ads());
        Host.Run(49.9f);
        Assert.Equal(1, Ads());
        Host.Run(0.1f);
        Assert.Equal(2, Ads());
        Play.NoErrors();
    }

    [Fact]
    public void ThrowLeavesZeroAndTakesAWholeOneFromAFraction()
    {
        // Zero stays zero, while 0.5 drops by a whole unit to -0.5 rather than stopping at zero.
        var panel = Panel();
        panel.amount = 0;
        panel.Throw();
        Assert.Equal(0, panel.amount);
        panel.amount = 0.5f;
        panel.Throw();
        Assert.Equal(-0.5f, panel.amount);
        Play.NoErrors();
    }

    [Fact]
    public void CraftSpawnsTheCubeOneUnitRightOfTheMainCamera()
    {
        var panel = Panel();
        Assert.Null(GameObject.Find("Label"));
        Camera.main.transform.position = new Vector3(2, 3, 4);
        panel.craft();
        Assert.Equal(new Vector3(3, 3, 4), GameObject.Find("Cube").transform.position);
        Play.NoErrors();
    }

    [Fact]
    public void QuitAsksAnAdThenQuits()
    {
        Panel().Quit();
        Assert.Equal(new[] { Interstitial, "Application quit" }, Play.Log);
        Play.NoErrors();
    }

    [Fact]
    public void StoreButtonsAskForEachProductAndAreAnsweredUnpaid()
    {
        var panel = Panel();
        panel.Gold();
        panel.Drape();
        panel.Premium();
        // The log must hold these in exactly this order: Gold asks for the five gold packs, Drape
        // for the five d packs and Premium for premium.
        var ids = new[] { "gold150", "gold450", "gold800", "gold1650", "gold3300", "d50", "d160", "d260", "d530", "d1500", "premium" };
        Assert.Equal(ids.Select(id => "Purchase of " + id + " answered unpaid"), Play.Log);
        Assert.False(Camera.main.GetComponent<Bloom>().enabled);
        Play.NoErrors();
    }

    [Fact]
    public void OnlyAPremiumSuccessEnablesBloom()
    {
        Panel();
        var bloom = Camera.main.GetComponent<Bloom>();
        IAPManager.RaisePurchaseSucceeded("gold150");
        Assert.False(bloom.enabled);
        IAPManager.RaisePurchaseSucceeded("premium");
        Assert.True(bloom.enabled);
        Play.NoErrors();
    }
}
