/*
 * Checks the battle scenes' UI: both sides' health, level and XP texts, the health bar's camera
 * and fixed position, the Downer animation that hides an XP bar for three seconds, and the gold
 * counter that counts up to the funds. Each test starts a scene with Play.Start, advances game
 * time with Host.Frame or Host.Run and reads the components it finds.
 */
using SIS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Both properties look the bar up again on every access, so after a new Play.Start they read
    /// the bars of the scene just started.
    /// </summary>
    static HealthBar Own => Play.Find<Pokemon>().GetComponentInChildren<HealthBar>();
    static HealthBar Enemy => Play.Find<EnemyPokemon>().GetComponentInChildren<HealthBar>();

    [Fact]
    public void HealthBarsShowBothSidesAndStayInPlace()
    {
        Play.Start("Battle");
        Host.Frame();
        Assert.Equal("18/20", Own.HealthText.text);
        Assert.Equal(" Lvl : 5", Own.LevelText.text);
        Assert.False(Own.XPText.gameObject.activeSelf);
        Assert.Equal("12/19", Enemy.HealthText.text);
        Assert.Equal(" Lvl : 4", Enemy.LevelText.text);
        Assert.True(Enemy.XPText.gameObject.activeSelf);
        Assert.Same(GameObject.Find("Camera").GetComponent<Camera>(), Own.GetComponent<Canvas>().worldCamera);

        // The bar is nudged one unit up and must be back at its start one frame later, so its
        // position is restored within a single frame.
        var start = Own.transform.position;
        Own.transform.position = start + Vector3.up;
        Host.Frame();
        Assert.Equal(start, Own.transform.position);
        Play.NoErrors();
    }

    /// <summary>
    /// Runs as each scene loads and adds an extra, disabled BattlePlayer on its own object; the
    /// bars must still show the same values with it present.
    /// </summary>
    static void DisabledLeftover(Scene scene, LoadSceneMode mode) =>
        new GameObject("Leftover").AddComponent<BattlePlayer>().enabled = false;

    [Fact]
    public void HealthBarsReadTheControllerOfEachBattleScene()
    {
        SceneManager.sceneLoaded += DisabledLeftover;
        try
        {
            foreach (var scene in new[] { "Battle", "1", "3" })
            {
                Play.Start(scene);
                Host.Frame();
                Assert.Equal("18/20", Own.HealthText.text);
                Assert.Equal(" Lvl : 5", Own.LevelText.text);
                Assert.Equal("12/19", Enemy.HealthText.text);
                Assert.Equal(" Lvl : 4", Enemy.LevelText.text);
                if (scene == "1") Assert.Same(Enemy, Play.Find<One>().EnemyBar);
                Play.NoErrors();
            }
        }
        finally
        {
            // sceneLoaded is static, so the handler is removed even on failure; otherwise it would
            // keep adding leftovers to later tests' scenes.
            SceneManager.sceneLoaded -= DisabledLeftover;
        }
    }

    [Fact]
    public void DownerHidesTheXPBarForThreeSeconds()
    {
        Play.Start("Battle");
        var downer = Play.Find<JustDowner>();
        var found = GameObject.Find("XPBar");
        downer.P();
        Assert.True(downer.anim.GetCurrentAnimatorStateInfo(0).IsName("Downer"));
        Assert.False(found.activeSelf);
        // XPBar is still hidden at 2.9 s and shown again by 3.1 s, which brackets the three-second
        // wait.
        Host.Run(2.9f);
        Assert.False(found.activeSelf);
        Host.Run(0.2f);
        Assert.True(found.activeSelf);

        downer.xpvar = new GameObject("Given");
        downer.P();
        Assert.False(downer.xpvar.activeSelf);
        Assert.True(found.activeSelf);
        Host.Run(3.1f);
        Assert.True(downer.xpvar.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void GoldCounterCountsUpToTheFunds()
    {
        Play.Start("Battle", () => DBManager.IncreaseFunds("Gold", 100));
        var counter = Play.Find<BattleUpdater>();
        Host.Run(0.5f);
        int halfway = int.Parse(counter.goldTxt.text);
        // Worked timing: a partial count at 0.5 s, a larger one at 0.7 s and exactly 100 by 1.1 s,
        // so the count-up ends after 0.7 s and by 1.1 s.
        Assert.InRange(halfway, 1, 99);
        Host.Run(0.2f);
        Assert.True(int.Parse(counter.goldTxt.text) > halfway);
        Host.Run(0.4f);
        Assert.Equal("100", counter.goldTxt.text);
        Play.NoErrors();
    }

    [Fact]
    public void GoldCounterWithoutDurationShowsTheFundsAtOnceAfterBuy()
    {
        Play.Start("Battle", () => DBManager.IncreaseFunds("Gold", 100));
        var counter = Play.Find<BattleUpdater>();
        Host.Run(1.1f);
        // With duration 0, Buy must show the new total of 100 + 25 = 125 at once, before another
        // frame runs.
        counter.duration = 0;
        DBManager.IncreaseFunds("Gold", 25);
        counter.Buy("Potion");
        Assert.Equal("125", counter.goldTxt.text);
        Play.NoErrors();
    }
}
