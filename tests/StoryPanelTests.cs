/*
 * Starts the Outside or Multicraft scene with saves written by Save and checks the story-mode
 * components. It covers evolving through the wizard, when evolve buttons open, music by place,
 * rating, spot syncing, ads and quitting, repels, the bike purchase, panel toggles, the switch
 * panel, walking, running, jumping and biome spawning. Save puts a slot's name in PlayerPrefs and
 * its health and level in ZPlayerPrefs under keys built from that name. A slot that evolves must
 * therefore carry those values to keys under its new name. Results are read from scene components,
 * DBManager funds and Play.Log at Host.Run times that add up.
 */
using System.Linq;
using SIS;
using SimpleJSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using BiomeType = Player_Story.BiomeType;

public class StoryPanelTests
{
    /// <summary>
    /// Health and level are keyed by name, not slot, so two slots saved with the same name share
    /// them.
    /// </summary>
    static void Save(int slot, string name, float health, int level)
    {
        PlayerPrefs.SetString("Slot" + slot, name);
        ZPlayerPrefs.SetFloat(name + "Health", health);
        ZPlayerPrefs.SetInt(name + "Level", level);
    }

    [Fact]
    public void WizardWithTwentyDiamondsOpensThePanelAndEvolvingCostsTenForTheNextForm()
    {
        // Twenty diamonds are just enough. Wizard disables the player's FP component at once, the
        // overlay is above 0.8 by 0.9 units, and the evolve panel opens by 1.1 with button 1
        // usable.
        Play.Start("Outside", () => { Save(1, "Charmander", 40, 16); DBManager.IncreaseFunds("Diamonds", 20); });
        var manager = Play.Find<Manager>();
        var ui = Play.Find<UIHolder>();
        manager.StartCoroutine(manager.Wizard());
        Assert.False(Play.Find<Player_Story>().FP.enabled);
        Host.Run(0.9f);
        Assert.True(ui.blk.canvasRenderer.GetAlpha() > 0.8f);
        Assert.False(ui.evoPanel.activeSelf);
        Host.Run(0.2f);
        Assert.True(ui.evoPanel.activeSelf);
        Assert.True(ui.evolveBttn1.interactable);

        // Evolving slot 1 costs 10 of the 20 diamonds. About 8 units later slot 1 holds the next
        // form's name, with level 16 and health 40 copied under that name.
        manager.CheckEvolution(1);
        Assert.Equal(10, DBManager.GetFunds("Diamonds"));
        Host.Run(8.1f);
        Assert.Equal("Your Pixel Monster evolved! Come Again!", ui.GuiderText.text);
        Assert.Equal("Charmeleon", PlayerPrefs.GetString("Slot1"));
        Assert.Equal(16, ZPlayerPrefs.GetInt("CharmeleonLevel"));
        Assert.Equal(40, ZPlayerPrefs.GetFloat("CharmeleonHealth"));
        Play.NoErrors();
    }

    [Fact]
    public void WizardWithFewerThanTwentyDiamondsOnlyShowsTheMessageForTwoSeconds()
    {
        // With 19 diamonds, one short, Wizard shows the need-20 message at once and hides it
        // between 1.9 and 2.1 units. It takes no diamonds.
        Play.Start("Outside", () => DBManager.IncreaseFunds("Diamonds", 19));
        var manager = Play.Find<Manager>();
        var guide = Play.Find<UIHolder>().GuiderText;
        manager.StartCoroutine(manager.Wizard());
        Assert.Equal("You need at least 20 Diamonds to evolve a Pixel Monster!", guide.text);
        Host.Run(1.9f);
        Assert.True(guide.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(guide.gameObject.activeSelf);
        Assert.Equal(19, DBManager.GetFunds("Diamonds"));
        Play.NoErrors();
    }

    [Fact]
    public void EvolveButtonsOpenByLevelNeverForFinalFormsOtherKindsOrEmptySlotsAndLeaveCloses()
    {
        // One rule per slot: slot 1 at level 15 is one short, slots 3 and 4 meet their levels,
        // slots 2 and 5 stay closed despite levels of 100 and 50, and slot 6 is empty.
        Play.Start("Outside", () => { Save(1, "Charmander", 40, 15); Save(2, "Pidgeot", 90, 100); Save(3, "Rattata", 30, 20); Save(4, "Squirtle", 30, 16); Save(5, "Pikachu", 30, 50); });
        var manager = Play.Find<Manager>();
        var ui = Play.Find<UIHolder>();
        manager.OpenEvoPanel();
        Assert.False(ui.evolveBttn1.interactable);
        Assert.False(ui.evolveBttn2.interactable);
        Assert.True(ui.evolveBttn3.interactable);
        Assert.True(ui.evolveBttn4.interactable);
        Assert.False(ui.evolveBttn5.interactable);
        Assert.False(ui.evolveBttn6.interactable);
        // Raising slot 1's level key to 16 opens button 1 on the next OpenEvoPanel. Replacing slot
        // 3 with its evolved name closes button 3, so the panel reads current saves each time it
        // opens.
        ZPlayerPrefs.SetInt("CharmanderLevel", 16);
        Play.Find<Player_Story>().RecievePokemon(3, "Raticate");
        manager.OpenEvoPanel();
        Assert.True(ui.evolveBttn1.interactable);
        Assert.False(ui.evolveBttn3.interactable);

        // LeaveW closes the panel within 1.1 units and brings back the regular screen and the
        // joystick.
        manager.StartCoroutine(manager.LeaveW());
        Host.Run(1.1f);
        Assert.False(ui.evoPanel.activeSelf);
        Assert.True(ui.regScreen.activeSelf);
        Assert.True(manager.LJoystick.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void MusicFollowsThePlace()
    {
        Play.Start("Outside");
        var manager = Play.Find<Manager>();
        var music = Play.Find<Audio_Story>();
        // Route9 is expected to use the Route2 clip. Each MusicChecker call must both assign the
        // clip for the current Place and play it.
        var places = new[] { ("Pallet", music.PalletTown), ("RockGym", music.BrockGym), ("Route9", music.Route2), ("Center", music.Center) };
        foreach (var (place, clip) in places)
        {
            PlayerPrefs.SetString("Place", place);
            manager.MusicChecker();
            Assert.Same(clip, manager.BackGroundAudio.clip);
            Assert.Same(clip, manager.BackGroundAudio.played.Last());
        }
        Play.NoErrors();
    }

    [Fact]
    public void RateSyncAdsAndQuitDoWhatTheirButtonsAsk()
    {
        Play.Start("Outside");
        var manager = Play.Find<Manager>();
        // Rate opens the store URL and sets Rated to 1. Sync makes CenterReturnSpot the named
        // object and stores that name in Spot.
        manager.URLOpener("Rate");
        Assert.Contains("Opened URL https://play.google.com/store/apps/details?id=com.X.CM", Play.Log);
        Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
        manager.Sync("CenterSpot");
        Assert.Equal("CenterSpot", manager.CenterReturnSpot.name);
        Assert.Equal("CenterSpot", PlayerPrefs.GetString("Spot"));
        Play.Log.Clear();
        // Ads 2, Ads 3 and Quit each request one zone, in call order: diamonds, gold, then the
        // story interstitial. The switch to Menu is only seen after one more frame.
        manager.Ads(2);
        manager.Ads(3);
        manager.Quit();
        Assert.Equal(new[] { Constants.DIAMONDV4VCID, Constants.GOLDV4VCID, Constants.InterstitialStory },
            Play.Log.Select(line => line.Replace("Ad asked for zone ", "")));
        Host.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Play.NoErrors();
    }

    [Fact]
    public void InventoryCountsAndARepelRunsOutAfterItsTime()
    {
        // Counts come from player data: 2 repel, no srepel entry and 1 qrepel show as x 2, x 0 and
        // x 1.
        Play.Start("Outside", () => { DBManager.SetPlayerData("repel", new JSONData(2)); DBManager.SetPlayerData("qrepel", new JSONData(1)); });
        var inv = Play.Find<CanvasHolder>();
        var status = inv.RepelStatus.GetComponent<Animator>();
        Assert.Equal(new[] { "x 2", "x 0", "x 1" }, new[] { inv.RepelText.text, inv.SRepelText.text, inv.QRepelText.text });
        // Using type 1 takes one, shows its sprite on the status, closes the inventory and plays
        // only the spray clip.
        inv.UseRepel(1);
        Assert.Equal("x 1", inv.RepelText.text);
        Assert.True(inv.RepelStatus.activeSelf);
        Assert.Same(inv.RepelS, inv.RepelIMG.sprite);
        Assert.False(inv.Invetory.activeSelf);
        Assert.Same(inv.spray, inv.a.played.Single());
        // At 30 units the bar is half full. It runs out at 60: the RepelOut state hasn't begun at
        // 59.9 and has by 60.1, and the status hides within one more unit.
        Host.Run(30);
        Assert.Equal(0.5f, inv.RepelBar.fillAmount, 2);
        Host.Run(29.9f);
        Assert.False(status.GetCurrentAnimatorStateInfo(0).IsName("RepelOut"));
        Host.Run(0.2f);
        Assert.True(status.GetCurrentAnimatorStateInfo(0).IsName("RepelOut"));
        Assert.True(inv.RepelStatus.activeSelf);
        Host.Run(1);
        Assert.False(inv.RepelStatus.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void ARepelIsUsedOnlyWhenOneIsOwnedAndNoneIsRunning()
    {
        Play.Start("Outside", () => { DBManager.SetPlayerData("srepel", new JSONData(1)); DBManager.SetPlayerData("qrepel", new JSONData(1)); });
        var inv = Play.Find<CanvasHolder>();
        var player = Play.Find<Player_Story>();
        // Type 1 isn't owned, so nothing starts. Type 3 sets RepelTime to 240 and uses its last
        // one. Type 2 is refused while that runs, keeping x 1, and starts with 20 only once
        // RepelTime is zeroed.
        inv.UseRepel(1);
        Assert.Equal(0, player.RepelTime);
        Assert.False(inv.RepelStatus.activeSelf);
        inv.UseRepel(3);
        Assert.Equal(240, player.RepelTime);
        Assert.Same(inv.QRepelS, inv.RepelIMG.sprite);
        Assert.Equal("x 0", inv.QRepelText.text);
        inv.UseRepel(2);
        Assert.Equal(240, player.RepelTime);
        Assert.Equal("x 1", inv.SRepelText.text);
        player.RepelTime = 0;
        inv.UseRepel(2);
        Assert.Equal(20, player.RepelTime);
        Assert.Same(inv.SRepelS, inv.RepelIMG.sprite);
        Play.NoErrors();
    }

    [Fact]
    public void BikeButtonShowsOnlyOnceTheBikeIsBought()
    {
        Play.Start("Outside");
        var inv = Play.Find<CanvasHolder>();
        // The button starts hidden, and an unpaid answer keeps it hidden. Success for another
        // product leaves BikeScreen open, while success for bike closes it and shows the button. A
        // fresh start with bike owned shows the button at once.
        Assert.False(inv.bikeButton.gameObject.activeSelf);
        inv.BuyBike();
        Assert.Contains("Purchase of bike answered unpaid", Play.Log);
        Assert.False(inv.bikeButton.gameObject.activeSelf);
        inv.BikeScreen.SetActive(true);
        IAPManager.RaisePurchaseSucceeded("noads");
        Assert.True(inv.BikeScreen.activeSelf);
        IAPManager.RaisePurchaseSucceeded("bike");
        Assert.False(inv.BikeScreen.activeSelf);
        Assert.True(inv.bikeButton.gameObject.activeSelf);

        Play.Start("Outside", () => DBManager.SetToPurchased("bike"));
        Assert.True(Play.Find<CanvasHolder>().bikeButton.gameObject.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void BadgeAndTeamPanelsToggleOpenAndClosed()
    {
        Play.Start("Outside");
        var inv = Play.Find<CanvasHolder>();
        // Two rounds from closed: the first toggle of each panel must open it and the second must
        // close it.
        foreach (var (badges, team) in new[] { ("BadgeOpen", "PPOpen"), ("BadgeClose", "PPClose") })
        {
            inv.BadgePanelToggle();
            inv.PokemonPanelToggle();
            Assert.True(inv.BadgePanel.GetCurrentAnimatorStateInfo(0).IsName(badges));
            Assert.True(inv.PokemonPanel.GetCurrentAnimatorStateInfo(0).IsName(team));
        }
        Play.NoErrors();
    }

    [Fact]
    public void SwitchPanelShowsHealthAndPortraitsAndMarksFaintedAndEmptySlots()
    {
        // Slot 1 shows 20/18, above its maximum. Slot 2 at -100 shows Fainted, while slot 3 at
        // exactly 0 shows -- like empty slot 4. Only button 1 is interactable.
        Play.Start("Outside", () => { Save(1, "Charmander", 20, 5); Save(2, "Pidgey", -100, 10); Save(3, "Rattata", 0, 10); });
        var ui = Play.Find<UIHolder>();
        var panel = ui.transform.Find("SwitchPanel").GetComponent<SwitchPanel>();
        panel.gameObject.SetActive(true);
        Assert.Equal(new[] { "20/18", "Fainted", "--", "--" }, new[] { panel.t1.text, panel.t2.text, panel.t3.text, panel.t4.text });
        Assert.Equal(new[] { true, false, false, false }, new[] { panel.b1, panel.b2, panel.b3, panel.b4 }.Select(b => b.interactable));
        Assert.Same(ui.charmander, panel.b1.image.sprite);
        Assert.Same(ui.pidgey, panel.b2.image.sprite);
        // After the health is written, TurnOff and reactivating refresh slot 2 to 28/28 and enable
        // it, so the panel reads saves each time it's shown.
        ZPlayerPrefs.SetFloat("PidgeyHealth", 28);
        panel.TurnOff();
        panel.gameObject.SetActive(true);
        Assert.Equal("28/28", panel.t2.text);
        Assert.True(panel.b2.interactable);
        Play.NoErrors();
    }

    [Fact]
    public void SwitchPanelInMulticraftReadsTheLocalBattlePlayer()
    {
        Play.Start("Multicraft", () => { Save(1, "Charmander", 20, 5); Save(2, "Growlithe", 30, 10); });
        var bui = Play.Find<BattleUI>();
        // Passing true to FindObjectsOfType includes inactive objects, which is how the hidden
        // panel is found, and Single requires exactly one.
        var panel = Object.FindObjectsOfType<SwitchPanel>(true).Single();
        panel.gameObject.SetActive(true);
        // In Multicraft the values come from the battle player and the portraits from BattleUI.
        // Level 10 here gives 31 for slot 2.
        Assert.Equal(new[] { "20/18", "30/31", "--" }, new[] { panel.t1.text, panel.t2.text, panel.t3.text });
        Assert.Same(bui.charmander, panel.b1.image.sprite);
        Assert.Same(bui.growlithe, panel.b2.image.sprite);
        Play.NoErrors();
    }

    [Fact]
    public void JoystickWalksThePlayerAndALolmovementObject()
    {
        Play.Start("Outside");
        var walker = Play.Find<FirstPersonController>();
        // The stick held at x 0.5 for 1 unit moves both the player and the new lolmovement object
        // by 1.25 along x.
        var mover = new GameObject("Mover").AddComponent<lolmovement>();
        var stick = Play.Find<UltimateJoystick>().joystick;
        stick.anchoredPosition = new Vector2(0.5f, 0);
        Host.Run(1);
        Assert.Equal(1.25f, walker.transform.position.x, 3);
        Assert.Equal(1.25f, mover.transform.position.x, 3);
        Assert.True(walker.anim.GetBool("Walk"));
        Assert.False(walker.anim.GetBool("Idle"));
        // Centering the stick switches Walk back to Idle within one frame.
        stick.anchoredPosition = Vector2.zero;
        Host.Frame();
        Assert.True(walker.anim.GetBool("Idle"));
        Assert.False(walker.anim.GetBool("Walk"));
        Play.NoErrors();
    }

    [Fact]
    public void RunTogglesTheSpeedAndTheRunButtonColour()
    {
        Play.Start("Outside", () => PlayerPrefs.SetInt("Badge1", 1));
        var walker = Play.Find<FirstPersonController>();
        var image = Play.Find<UIHolder>().runButton.GetComponentInChildren<Image>();
        // Run alternates: first 0.2 speed with a (70, 255, 255) tint on the button, then 0.11 with
        // white. Badge1 is set before start.
        walker.Run();
        Assert.Equal(0.2f, walker.Speed);
        Assert.True(image.color == new Color32(70, 255, 255, 255));
        walker.Run();
        Assert.Equal(0.11f, walker.Speed);
        Assert.True(image.color == Color.white);
        Play.NoErrors();
    }

    [Fact]
    public void JumpWorksOnlyOnTheGroundAndStopHaltsWalking()
    {
        Play.Start("Outside");
        var walker = Play.Find<FirstPersonController>();
        var body = walker.GetComponent<Rigidbody>();
        // On the ground a jump gives vertical velocity 5. Moved to height 10 for a frame, a second
        // jump leaves it at 0.
        walker.PlayerJump();
        Assert.Equal(5, body.velocity.y);
        body.velocity = Vector3.zero;
        walker.transform.position = new Vector3(0, 10, 0);
        Host.Frame();
        walker.PlayerJump();
        Assert.Equal(0, body.velocity.y);

        // Even with the stick pushed fully right, Stop keeps x at 0 over 0.5 units, sets Idle and
        // disables the controller.
        Play.Find<UltimateJoystick>().joystick.anchoredPosition = new Vector2(1, 0);
        walker.Stop();
        Host.Run(0.5f);
        Assert.Equal(0, walker.transform.position.x);
        Assert.True(walker.anim.GetBool("Idle"));
        Assert.False(walker.enabled);
        Play.NoErrors();
    }

    [Fact]
    public void BiomesSpawnEachCasedTypeAndDeleteTheCurrentOne()
    {
        Play.Start("Outside");
        var biomes = Play.Find<Biomes>();
        var story = new[]
        {
            (BiomeType.Grass, biomes.Grass), (BiomeType.Mountain, biomes.Mountain), (BiomeType.Cave, biomes.Cave),
            (BiomeType.MistyGym, biomes.Misty), (BiomeType.BrockGym, biomes.Brock), (BiomeType.Water, biomes.Water),
        };
        // Each story type must make CurrentBiome the object named after its prefab, so every spawn
        // becomes the current biome.
        foreach (var (type, prefab) in story)
        {
            biomes.SpawnBiomeStory(type);
            Assert.Same(biomes.CurrentBiome, GameObject.Find(prefab.name));
        }
        // SpawnBiomeCraft returns the object named Craft. The static Delete destroys it, so
        // Unity's overloaded == reports it as null, and clears CurrentBiome.
        var craft = biomes.SpawnBiomeCraft(BattlePlayer.BiomeType.Castle);
        Assert.Same(craft, GameObject.Find("Craft"));
        Biomes.Delete();
        Assert.True(craft == null);
        Assert.Null(biomes.CurrentBiome);
        Play.NoErrors();
    }
}
