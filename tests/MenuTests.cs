/*
 * Drives the Menu scene through Play.Start and checks what MenuManager and the scene's other
 * components do over time: the fade-in, the first-launch gold grant, ad requests, language choice,
 * daily rewards, scene loading, purchases and settings. The Menu helper resets the engine, applies
 * any PlayerPrefs or purchase set-up, loads the scene and hands back its MenuManager. Each test
 * then steps the engine with Host.Run, whose amounts add up across calls. It reads results from
 * DBManager funds, UI texts and Play.Log. Most tests end with Play.NoErrors, which fails on any
 * logged exception.
 */
using System.Globalization;
using NiobiumStudios;
using SIS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Set-up in before runs after the engine reset and before the scene load, so anything it
    /// writes is already in place when the menu's components start. The first MenuManager found is
    /// returned.
    /// </summary>
    static MenuManager Menu(System.Action before = null)
    {
        Play.Start("Menu", before);
        return Play.Find<MenuManager>();
    }

    [Fact]
    public void OpeningFadesInGivesFirstLaunchGoldOnceRefreshesGoldAndDiamondsAndAsksTheStartUpAd()
    {
        var menu = Menu();
        Assert.True(menu.TutorialNotif.activeSelf);
        // Just after loading, the black overlay is still nearly opaque, so its alpha must lie
        // between 0.9 and 0.99. One more unit of Host.Run brings it to 0.
        Assert.InRange(menu.blk.canvasRenderer.GetAlpha(), 0.9f, 0.99f);
        Host.Run(1);
        Assert.Equal(0, menu.blk.canvasRenderer.GetAlpha());
        // Runs add up: 1 + 4.9 = 5.9 still shows no gold, and 0.2 more makes 6.1, where the grant
        // of 5, the gold label and the start-up ad request are all present. The grant therefore
        // lands between those two marks.
        Host.Run(4.9f);
        Assert.Equal(0, DBManager.GetFunds("Gold"));
        Host.Run(0.2f);
        Assert.Equal(5, DBManager.GetFunds("Gold"));
        Assert.Equal("5", menu.goldText.text);
        Assert.Contains("Ad asked for zone " + Constants.InterstitialZoneID, Play.Log);
        // Funds changed directly through DBManager are only checked in the labels after 2 more
        // units: 5 + 10 = 15 gold and 3 diamonds.
        DBManager.IncreaseFunds("Gold", 10);
        DBManager.IncreaseFunds("Diamonds", 3);
        Host.Run(2);
        Assert.Equal("15", menu.goldText.text);
        Assert.Equal("3", menu.diamondsTxt.text);

        // Reloading the scene without Play.Start keeps the stored funds. After 7 units gold must
        // still be 15, so the first-launch grant is paid once, and the tutorial notice stays
        // hidden on this second visit.
        SceneManager.LoadScene("Menu");
        Host.Run(7);
        Assert.Equal(15, DBManager.GetFunds("Gold"));
        Assert.False(Play.Find<MenuManager>().TutorialNotif.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void LeavingBeforeTheFirstLaunchGoldGivesItOnTheNextVisit()
    {
        // TurnOn is called at once, long before the 6-unit grant. Two units later Outside is
        // active, so the menu was left with the gold still unpaid.
        Menu().TurnOn();
        Host.Run(2);
        Assert.Equal("Outside", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Menu");
        // On the next visit the grant timing starts over: 5.9 gives 0 gold and 6.1 gives 5.
        Host.Run(5.9f);
        Assert.Equal(0, DBManager.GetFunds("Gold"));
        Host.Run(0.2f);
        Assert.Equal(5, DBManager.GetFunds("Gold"));
        Play.NoErrors();
    }

    [Fact]
    public void NoAdsSkipsOnlyThePlainInterstitial()
    {
        // The noads purchase and the Safe preference are both written before the scene starts, so
        // the menu sees them from its first frame.
        var menu = Menu(() =>
        {
            DBManager.SetToPurchased("noads");
            PlayerPrefs.SetInt("Safe", 1);
        });
        Assert.Null(GameObject.Find("NoAds"));
        // Request 3 logs nothing while noads is owned. Requests 1 and 2 still log their zones in
        // call order, the diamond zone first and then the gold zone.
        menu.RequestAd(3);
        Assert.DoesNotContain(Play.Log, line => line.StartsWith("Ad asked"));
        menu.RequestAd(1);
        menu.RequestAd(2);
        Assert.Equal(new[] { "Ad asked for zone " + Constants.DIAMONDV4VCID, "Ad asked for zone " + Constants.GOLDV4VCID }, Play.Log);
    }

    [Fact]
    public void SystemLanguagePicksTheCodeAndChangeLanguageRewritesTheTexts()
    {
        // The process-wide UI culture is saved here and restored in finally, so the loop's changes
        // can't reach other tests.
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // Each culture starts a fresh menu, and the Language preference it stores is compared:
            // en-US gives 1, both es-ES and pt-BR give 2, and ru-RU gives 4.
            foreach (var (name, code) in new[] { ("en-US", 1), ("es-ES", 2), ("pt-BR", 2), ("ru-RU", 4) })
            {
                CultureInfo.CurrentUICulture = new CultureInfo(name);
                Menu();
                Assert.Equal(code, PlayerPrefs.GetInt("Language"));
            }
            // The scene searched here is the last one loaded, under ru-RU, and its Title text is
            // expected to be empty.
            var language = Play.Find<MenuLanguage>();
            Assert.Equal("", language.Title.text);
            var menu = Play.Find<MenuManager>();
            // ChangeLanguage rewrites the texts in place: 2 turns Peace into "Paz", 1 turns it
            // back to "Peace", and the last choice is stored as Language.
            menu.ChangeLanguage(2);
            Assert.Equal("Paz", language.Peace.text);
            menu.ChangeLanguage(1);
            Assert.Equal("Peace", language.Peace.text);
            Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void DailyRewardPaysGoldDiamondsOrMewByDay()
    {
        var menu = Menu();
        var rewards = Play.Find<DailyRewards>();
        // Claiming day 3 credits that day's reward value as gold. It updates the gold label at
        // once, shows Coins with only the cash clip expected, and Coins is hidden again by 3.1
        // units.
        rewards.ClaimPrize(3);
        Assert.Equal(rewards.GetReward(3).reward, DBManager.GetFunds("Gold"));
        Assert.Equal(DBManager.GetFunds("Gold").ToString(), menu.goldText.text);
        Assert.True(menu.Coins.activeSelf);
        Assert.Equal(new[] { menu.cash }, menu.a.played);
        Host.Run(3.1f);
        Assert.False(menu.Coins.activeSelf);

        // Days 13 and 14 and 19 are split by currency. Gold becomes day 3 + day 13 and diamonds
        // become day 14 + day 19, which checks which days pay which funds without fixing the
        // amounts.
        rewards.ClaimPrize(13);
        rewards.ClaimPrize(14);
        rewards.ClaimPrize(19);
        Assert.Equal(rewards.GetReward(3).reward + rewards.GetReward(13).reward, DBManager.GetFunds("Gold"));
        Assert.Equal(rewards.GetReward(14).reward + rewards.GetReward(19).reward, DBManager.GetFunds("Diamonds"));
        Assert.Equal(DBManager.GetFunds("Diamonds").ToString(), menu.diamondsTxt.text);
        Assert.False(DBManager.isPurchased("mew"));
        // Day 20 changes no checked funds but marks mew as purchased.
        rewards.ClaimPrize(20);
        Assert.True(DBManager.isPurchased("mew"));
        Play.NoErrors();
    }

    [Fact]
    public void ContinueOpensTheLoadingScreenWhichLoadsTheStoredScene()
    {
        // A stored Scene of 3 makes TurnOn aim the loading screen at Outside3, the base name with
        // the number appended.
        var menu = Menu(() => PlayerPrefs.SetInt("Scene", 3));
        menu.TurnOn();
        var loading = menu.LoadingScreen.GetComponent<LoadingScreen>();
        Assert.Equal("Outside3", loading.sceneName);
        // The menu object still exists at 0.9 units and is gone at 1.05. At that point the loading
        // text must read a whole percentage, such as "Loading : 40%", and by 1.15 Outside3 is the
        // active scene.
        Host.Run(0.9f);
        Assert.NotNull(GameObject.Find("MenuManager"));
        Host.Run(0.15f);
        Assert.Null(GameObject.Find("MenuManager"));
        Assert.Matches(@"^Loading : \d+%$", loading.txt.text);
        Host.Run(0.1f);
        Assert.Equal("Outside3", SceneManager.GetActiveScene().name);
        Play.NoErrors();
    }

    [Fact]
    public void MenuButtonsNameTheSceneTheLoadingScreenLoads()
    {
        var menu = Menu();
        var loading = menu.LoadingScreen.GetComponent<LoadingScreen>();
        // Each button only sets sceneName on the same loading screen, so each call overwrites the
        // last. Peace(2) ends on World2, with the screen active.
        menu.TurnOn();
        Assert.Equal("Outside", loading.sceneName);
        menu.LoadCrafting();
        Assert.Equal("Map Generator", loading.sceneName);
        menu.Tutorial();
        Assert.Equal("Tutorial", loading.sceneName);
        menu.Peace(2);
        Assert.Equal("World2", loading.sceneName);
        Assert.True(menu.LoadingScreen.activeSelf);
    }

    [Fact]
    public void ChosenSceneLoadsAfterTheFadeButTheThirdEpisodeStaysLocked()
    {
        var menu = Menu();
        // Without SecondEpisode, choosing scene 3 opens the locked panel with its message instead
        // of loading. Choosing 7 afterwards still leaves Menu active after 1.1 units.
        menu.CScene(3);
        menu.LoadScene();
        Assert.True(menu.ThirdEpPanel.activeSelf);
        Assert.Equal("Complete the second episode first!", menu.ThirdEpPanel.GetComponentInChildren<UnityEngine.UI.Text>().text);
        menu.CScene(7);
        menu.LoadScene();
        Host.Run(1.1f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        // With SecondEpisode set to 1, scene 3 loads after the fade. At 0.5 units the overlay is
        // about half opaque, and by 1.1 the scene named 3 is active.
        menu = Menu(() => PlayerPrefs.SetInt("SecondEpisode", 1));
        menu.CScene(3);
        menu.LoadScene();
        Host.Run(0.5f);
        Assert.InRange(menu.blk.canvasRenderer.GetAlpha(), 0.4f, 0.6f);
        Host.Run(0.6f);
        Assert.Equal("3", SceneManager.GetActiveScene().name);
        Play.NoErrors();
    }

    [Fact]
    public void BattleIsAskedFromTheStoreUnlessOwned()
    {
        var menu = Menu();
        // Without the battle purchase, the store is asked and answers unpaid, only the failure
        // clip is expected, and the menu stays. Once battle is owned, Battle loads within 1.1
        // units and no purchase line is logged.
        menu.CheckBattleBought();
        Assert.Contains("Purchase of battle answered unpaid", Play.Log);
        Assert.Equal(new[] { menu.failure }, menu.a.played);
        Host.Run(1.1f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        menu = Menu(() => DBManager.SetToPurchased("battle"));
        menu.CheckBattleBought();
        Host.Run(1.1f);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
        Assert.DoesNotContain(Play.Log, line => line.StartsWith("Purchase"));
        Play.NoErrors();
    }

    [Fact]
    public void PurchaseResultsPlayTheirSplashAndSounds()
    {
        var menu = Menu();
        // While the purchase goes unanswered, Buy yields the failure clip. Successes are then
        // raised straight on IAPManager. The gold and diamond packs each add cash then purchase
        // and show Coins, zapdos adds only cash, and noads adds nothing.
        menu.Buy("gold800");
        Assert.Equal(new[] { menu.failure }, menu.a.played);
        menu.a.played.Clear();
        IAPManager.RaisePurchaseSucceeded("gold800");
        Assert.Equal(new[] { menu.cash, menu.purchase }, menu.a.played);
        Assert.True(menu.Coins.activeSelf);
        IAPManager.RaisePurchaseSucceeded("d50");
        Assert.Equal(new[] { menu.cash, menu.purchase, menu.cash, menu.purchase }, menu.a.played);
        menu.a.played.Clear();
        IAPManager.RaisePurchaseSucceeded("zapdos");
        Assert.Equal(new[] { menu.cash }, menu.a.played);
        menu.a.played.Clear();
        IAPManager.RaisePurchaseSucceeded("noads");
        Assert.Empty(menu.a.played);

        menu.TurnOn();
        // After TurnOn, the same Buy yields only hit.
        menu.Buy("gold800");
        Assert.Equal(new[] { menu.hit }, menu.a.played);
        Play.NoErrors();
    }

    [Fact]
    public void MultiplayerScreenTogglesAndTheNameIsKept()
    {
        var menu = Menu();
        // Each toggle swaps which of the two screens is active.
        menu.MultiplayerscreenToggle();
        Assert.True(menu.MultiplayerScreen.activeSelf);
        Assert.False(menu.RegularScreen.activeSelf);
        menu.MultiplayerscreenToggle();
        Assert.True(menu.RegularScreen.activeSelf);
        Assert.False(menu.MultiplayerScreen.activeSelf);
        // OnEdit2 writes the name to three places: the label, PhotonNetwork.player and the Name
        // preference.
        menu.OnEdit2("Ash");
        Assert.Equal("Ash", menu.nameText.text);
        Assert.Equal("Ash", PhotonNetwork.player.name);
        Assert.Equal("Ash", PlayerPrefs.GetString("Name"));
    }

    [Fact]
    public void SettingsAdsAndLinks()
    {
        var menu = Menu();
        // Option 1 targets 35 frames per second and option 2 targets 60.
        menu.FrameRate(1);
        Assert.Equal(35, Application.targetFrameRate);
        menu.FrameRate(2);
        Assert.Equal(60, Application.targetFrameRate);

        // After 5 units the spinner background has reached blue for panel 1 and yellow for panel
        // 2.
        menu.ChangeCurrencyPanel(1);
        Host.Run(5);
        Assert.Equal(Color.blue, menu.BackGroundSpinner.color);
        menu.ChangeCurrencyPanel(2);
        Host.Run(5);
        Assert.Equal(Color.yellow, menu.BackGroundSpinner.color);

        // The log is cleared first, so RequestAd(3) must leave exactly the interstitial line,
        // since this menu owns no noads.
        Play.Log.Clear();
        menu.RequestAd(3);
        Assert.Equal(new[] { "Ad asked for zone " + Constants.InterstitialZoneID }, Play.Log);

        menu.Achievements();
        Assert.Equal(new[] { menu.hit }, menu.a.played);
        // With noInternet set, Open must put InternetAnim into its InternetAnim state.
        menu.noInternet = true;
        menu.Open();
        Assert.True(menu.InternetAnim.GetCurrentAnimatorStateInfo(0).IsName("InternetAnim"));
        // Rect moves the cursor from (3, 4) back to the origin.
        menu.cursor.rectTransform.anchoredPosition = new Vector2(3, 4);
        menu.Rect();
        Assert.Equal(Vector2.zero, menu.cursor.rectTransform.anchoredPosition);

        // Only URL lines logged after this clear are counted, and five are expected.
        Play.Log.Clear();
        menu.AOW();
        menu.SN();
        menu.COE();
        menu.Link();
        menu.CM();
        Assert.Equal(5, Play.Log.FindAll(line => line.StartsWith("Opened URL https://")).Count);
        Play.NoErrors();
    }
}
