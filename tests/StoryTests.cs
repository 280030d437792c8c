/*
 * Exercises the story scenes by starting a scene through Play.Start, sometimes seeding PlayerPrefs
 * and ZPlayerPrefs in a callback first. Each test then moves the Player_Story object or calls
 * Manager methods, advances with Host.Frame and Host.Run, and asserts on UIHolder objects, prefs
 * keys and render settings. The static Ui, M and Player properties are expression-bodied, so each
 * access calls Play.Find again and follows whichever scene the latest Play.Start loaded. Trigger
 * adds trigger boxes at test time, MoveTo enters or leaves a volume in one step, and every test
 * ends with Play.NoErrors.
 */
using System;
using UnityEngine;
using Xunit;

public class StoryTests
{
    static UIHolder Ui => Play.Find<UIHolder>();
    static Manager M => Play.Find<Manager>();
    static Player_Story Player => Play.Find<Player_Story>();
    /// <summary>
    /// Expected colour of the grey fog volume. It is compared with Assert.Equal, so the scene's
    /// colour must match it exactly.
    /// </summary>
    static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1);

    /// <summary>Adds a trigger box with its script, fields set before Awake as a scene file would.</summary>
    static void Trigger<T>(Vector3 at, Action<T> set) where T : Component, new()
    {
        // The collider is added and made a trigger before T is added, and set runs right after
        // AddComponent, all inside the Host.Build callback.
        Host.Build(() =>
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.position = at;
            go.AddComponent<BoxCollider>().isTrigger = true;
            var script = go.AddComponent<T>();
            set(script);
        });
    }

    /// <summary>
    /// Sets the transform directly, with no walking in between, then advances one Host.Frame before
    /// the caller asserts. Tests use it both to enter a volume and, by moving to the origin, to
    /// leave it.
    /// </summary>
    static void MoveTo(Vector3 position)
    {
        Player.transform.position = position;
        Host.Frame();
    }

    [Fact]
    public void SceneStartSavesTheIndexFadesInAndFindsTheRespawnSpot()
    {
        Play.Start("Outside");
        // Outside saves index 1 under Scene, and Outside3 saves 3 in the next test.
        Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
        // Right after start the black overlay is nearly opaque. One Host.Run(1) later its alpha is
        // exactly 0, so the fade-in ends within a second.
        Assert.True(Ui.blk.canvasRenderer.GetAlpha() > 0.9f);
        Assert.False(Ui.ratePanel.activeSelf);
        Assert.False(Ui.runButton.gameObject.activeSelf);
        // With no saved Spot, CenterReturn is the respawn object and its name is written back to
        // Spot.
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("Spot"));
        Assert.Equal("CenterReturn", M.CenterReturnSpot.name);
        Host.Run(1);
        Assert.Equal(0f, Ui.blk.canvasRenderer.GetAlpha());
        Play.NoErrors();
    }

    [Fact]
    public void BadgesSavedSceneKeysAndSavedSpotFollowThePrefs()
    {
        // Badge1 set to 1 and Badge3 set to 2 both show their badge sprites, while the unset
        // Badge2 and Badge4 do not. The run button, hidden in the first test, is shown here.
        Play.Start("Outside", () =>
        {
            PlayerPrefs.SetInt("Badge1", 1);
            PlayerPrefs.SetInt("Badge3", 2);
            PlayerPrefs.SetString("Spot", "MartSpot");
        });
        Assert.Same(Ui.RockBadge, Ui.Badge1.sprite);
        Assert.NotSame(Ui.WaterBadge, Ui.Badge2.sprite);
        Assert.Same(Ui.ElectricBadge, Ui.Badge3.sprite);
        Assert.NotSame(Ui.GrassBadge, Ui.Badge4.sprite);
        Assert.True(Ui.runButton.gameObject.activeSelf);
        // A saved Spot of MartSpot replaces the default respawn object.
        Assert.Equal("MartSpot", M.CenterReturnSpot.name);

        // In Outside3 the keys carry the scene number as a suffix, so the default spot goes to
        // Spot3 rather than Spot.
        Play.Start("Outside3");
        Assert.Equal(3, PlayerPrefs.GetInt("Scene"));
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("Spot3"));
        Play.NoErrors();
    }

    [Fact]
    public void TeamIsHealedOnlyWhenEveryFilledSlotHasFainted()
    {
        // Builds a seed callback: Charmander at level 10 already at health -100, and Squirtle at
        // level 12 with the given health.
        Action team(float squirtleHealth) => () =>
        {
            PlayerPrefs.SetString("Slot1", "Charmander");
            PlayerPrefs.SetString("Slot2", "Squirtle");
            ZPlayerPrefs.SetInt("CharmanderLevel", 10);
            ZPlayerPrefs.SetInt("SquirtleLevel", 12);
            ZPlayerPrefs.SetFloat("CharmanderHealth", -100);
            ZPlayerPrefs.SetFloat("SquirtleHealth", squirtleHealth);
        };
        // Both slots at -100 means every filled slot has fainted, so each health is reset to
        // PokemonStats.MaxHealth for its own name and level.
        Play.Start("Outside", team(-100));
        Assert.Equal(PokemonStats.MaxHealth("Charmander", 10), ZPlayerPrefs.GetFloat("CharmanderHealth"));
        Assert.Equal(PokemonStats.MaxHealth("Squirtle", 12), ZPlayerPrefs.GetFloat("SquirtleHealth"));
        Assert.True(ZPlayerPrefs.GetFloat("SquirtleHealth") > 0);

        // With Squirtle at 3 one member still stands, so neither value changes and Charmander
        // stays at -100.
        Play.Start("Outside", team(3));
        Assert.Equal(-100, ZPlayerPrefs.GetFloat("CharmanderHealth"));
        Assert.Equal(3, ZPlayerPrefs.GetFloat("SquirtleHealth"));
        Play.NoErrors();
    }

    [Fact]
    public void WalkingIntoTheCenterDoorFadesTeleportsAndSyncsTheRespawn()
    {
        Play.Start("Outside", () => PlayerPrefs.SetString("Spot", "MartSpot"));
        var stick = Player.UJ;
        // Pushing the stick to (0,1) walks the player forward until the centre door disables FP
        // and UJ. The loop stops after 100 frames, so a missed door fails at the assert instead of
        // hanging.
        stick.joystick.anchoredPosition = new Vector2(0, 1);
        for (int i = 0; i < 100 && Player.FP.enabled; i++) Host.Frame();
        Assert.False(Player.FP.enabled);
        Assert.False(Player.UJ.enabled);
        Assert.False(M.LJoystick.activeSelf);

        // At 0.5 s the overlay is fully black and CenterGO is still inactive. After another 0.5 s
        // the player stands at (50,1,0) and the centre is active.
        Host.Run(0.5f);
        Assert.Equal(1f, Ui.blk.canvasRenderer.GetAlpha());
        Assert.False(M.CenterGO.activeSelf);
        Host.Run(0.5f);
        Assert.Equal(new Vector3(50, 1, 0), Player.transform.position);
        Assert.True(M.CenterGO.activeSelf);
        // Entering saves CenterReturn under both LastCenter and Spot, replacing the MartSpot
        // seeded at start. Input then returns with the stick knob recentred.
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("LastCenter"));
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("Spot"));
        Assert.Equal("CenterReturn", M.CenterReturnSpot.name);
        Assert.True(Player.FP.enabled && Player.UJ.enabled && M.LJoystick.activeSelf);
        Assert.Equal(Vector2.zero, stick.joystick.anchoredPosition);
        Host.Run(1);
        Assert.Equal(0f, Ui.blk.canvasRenderer.GetAlpha());
        Play.NoErrors();
    }

    [Fact]
    public void DoorsUseTheSceneKeysTheRespawnFallbackAndShowTheMart()
    {
        // In Outside2 the keys take the suffix 2, and the unsuffixed LastCenter stays empty.
        Play.Start("Outside2");
        MoveTo(new Vector3(0, 1, 5));
        Host.Run(1);
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("LastCenter2"));
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("Spot2"));
        Assert.Equal("", PlayerPrefs.GetString("LastCenter"));

        var mart = GameObject.Find("MartSpot").transform;
        // A trigger named CenterTrigger ends at (0,1,-5) rather than at its Destination, the mart,
        // and MartGO stays inactive.
        Trigger<MovePlayer>(new Vector3(20, 1, 0), t => { t.gameObject.name = "CenterTrigger"; t.Destination = mart; });
        MoveTo(new Vector3(20, 1, 0));
        Host.Run(1);
        Assert.Equal(new Vector3(0, 1, -5), Player.transform.position);
        Assert.False(M.MartGO.activeSelf);

        // The scene's own door at (30,1,0) moves the player to the mart position, shows MartGO and
        // stores MartReturn in Spot2.
        MoveTo(new Vector3(30, 1, 0));
        Host.Run(1);
        Assert.Equal(mart.position, Player.transform.position);
        Assert.True(M.MartGO.activeSelf);
        Assert.Equal("MartReturn", PlayerPrefs.GetString("Spot2"));

        var center = GameObject.Find("CenterSpot").transform;
        // Rotating CenterSpot 90 degrees checks that an unnamed trigger copies the destination's
        // facing to the main camera as well as its position. It also re-enables movement and keeps
        // LastCenter2 at CenterReturn.
        center.rotation = Quaternion.Euler(0, 90, 0);
        Trigger<MovePlayer>(new Vector3(-20, 1, 0), t => t.Destination = center);
        MoveTo(new Vector3(-20, 1, 0));
        Host.Run(1);
        Assert.Equal(center.position, Player.transform.position);
        Assert.Equal(center.forward, Camera.main.transform.forward);
        Assert.True(Player.FP.enabled && M.LJoystick.activeSelf);
        Assert.Equal("CenterReturn", PlayerPrefs.GetString("LastCenter2"));
        Play.NoErrors();
    }

    [Fact]
    public void CaveExitTeleportsBehindTheFadeAndInstantTransportAtOnce()
    {
        Play.Start("Outside");
        Host.Run(1);
        // The base is offset so the test can see it recentred after the teleport.
        Player.UJ.joystickBase.anchoredPosition = new Vector2(3, 3);
        MoveTo(new Vector3(-30, 1, 0));
        Assert.False(Player.UJ.enabled);
        // At 0.4 s the player has not moved and the overlay alpha is above 0.8. By 0.5 s the
        // player is at (0,1,3) with UJ enabled again, so the jump happens behind a mostly dark
        // screen.
        Host.Run(0.4f);
        Assert.Equal(new Vector3(-30, 1, 0), Player.transform.position);
        Assert.True(Ui.blk.canvasRenderer.GetAlpha() > 0.8f);
        Host.Run(0.1f);
        Assert.Equal(new Vector3(0, 1, 3), Player.transform.position);
        Assert.True(Player.UJ.enabled);
        Assert.Equal(Vector2.zero, Player.UJ.joystickBase.anchoredPosition);
        Host.Run(0.5f);
        Assert.Equal(0f, Ui.blk.canvasRenderer.GetAlpha());

        // The volume at (0,1,-30) moves the player to (0,1,3) within MoveTo's single frame, with
        // no Host.Run needed.
        MoveTo(new Vector3(0, 1, -30));
        Assert.Equal(new Vector3(0, 1, 3), Player.transform.position);
        Play.NoErrors();
    }

    [Fact]
    public void FogVolumesTurnFogOnWhileThePlayerIsInside()
    {
        Play.Start("Outside");
        // The volume at (30,1,-30) gives grey fog of density 0.3, and the one at (-30,1,-30) gives
        // black fog. Leaving either one turns fog off again.
        MoveTo(new Vector3(30, 1, -30));
        Assert.True(RenderSettings.fog);
        Assert.Equal(Grey, RenderSettings.fogColor);
        Assert.Equal(0.3f, RenderSettings.fogDensity);
        MoveTo(Vector3.zero);
        Assert.False(RenderSettings.fog);

        MoveTo(new Vector3(-30, 1, -30));
        Assert.True(RenderSettings.fog);
        Assert.Equal(Color.black, RenderSettings.fogColor);
        MoveTo(Vector3.zero);
        Assert.False(RenderSettings.fog);
        Play.NoErrors();
    }

    [Fact]
    public void TrainerTauntShowsNameAndPhraseWithAVoiceAndHidesOnExit()
    {
        Play.Start("Outside");
        // The text joins the name and the phrase with " : ". Assert.Single requires exactly one
        // clip in M.SFX.played, and that clip must be one of Audio_Story.voices.
        MoveTo(new Vector3(30, 1, 30));
        Assert.True(Ui.GuiderText.gameObject.activeSelf);
        Assert.Equal("Gary : Smell ya later!", Ui.GuiderText.text);
        Assert.Contains(Assert.Single(M.SFX.played), Play.Find<Audio_Story>().voices);
        MoveTo(Vector3.zero);
        Assert.False(Ui.GuiderText.gameObject.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void TalkShowsTheDudesLinesAndTextFreeClearsThem()
    {
        Play.Start("Outside");
        // Dude and Dude2 overwrite the same text. TextFree empties it but leaves the text object
        // active.
        M.Dude();
        Assert.True(Ui.GuiderText.gameObject.activeSelf);
        Assert.Equal("Dude : Brr... Im so cold!", Ui.GuiderText.text);
        M.Dude2();
        Assert.Equal("Dude : Nom Nom", Ui.GuiderText.text);
        M.TextFree();
        Assert.Equal("", Ui.GuiderText.text);
        Assert.True(Ui.GuiderText.gameObject.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void ComputerTogglesAndLogOffResyncsTheTeamPanel()
    {
        Play.Start("Outside", () => PlayerPrefs.SetString("Slot1", "Charmander"));
        // Com toggles computerScreen on each call.
        M.Com();
        Assert.True(Ui.computerScreen.activeSelf);
        M.Com();
        Assert.False(Ui.computerScreen.activeSelf);

        Host.Run(1);
        // LogOn shows the screen only once the overlay is black, between 0.4 and 0.5 s, and it
        // hides LJoystick.
        M.StartCoroutine(M.LogOn());
        Host.Run(0.4f);
        Assert.Equal(1f, Ui.blk.canvasRenderer.GetAlpha(), 2);
        Assert.False(Ui.computerScreen.activeSelf);
        Host.Run(0.1f);
        Assert.True(Ui.computerScreen.activeSelf);
        Assert.False(M.LJoystick.activeSelf);

        var portrait = Play.Find<PanelSync>().I1;
        Assert.Same(Ui.charmander, portrait.sprite);
        // The portrait I1 keeps showing Charmander after RecievePokemon puts Squirtle in slot 1.
        // It changes only at LogOff's switch, about 0.5 s in, so the panel is refreshed by LogOff
        // rather than by RecievePokemon.
        Player.RecievePokemon(1, "Squirtle");
        M.StartCoroutine(M.LogOff());
        Host.Run(0.4f);
        Assert.Same(Ui.charmander, portrait.sprite);
        Host.Run(0.1f);
        Assert.False(Ui.computerScreen.activeSelf);
        Assert.True(M.LJoystick.activeSelf);
        Assert.Same(Ui.squirtle, portrait.sprite);
        Host.Run(1);
        Assert.Equal(0f, Ui.blk.canvasRenderer.GetAlpha());
        Play.NoErrors();
    }

    [Fact]
    public void MartPromptGreetsOpensTheShopAndPromptOffSaysGoodbyeAndResetsTheStick()
    {
        Play.Start("Outside");
        // Prompt shows the clerk's greeting at once, hides the text by 1 s, and by 1.5 s opens
        // marketScreen and hides the stick.
        M.StartCoroutine(M.Prompt());
        Assert.True(Ui.GuiderText.gameObject.activeSelf);
        Assert.Equal("Clerk : Hello", Ui.GuiderText.text);
        Host.Run(1);
        Assert.False(Ui.GuiderText.gameObject.activeSelf);
        Host.Run(0.5f);
        Assert.True(Ui.marketScreen.activeSelf);
        Assert.False(M.LJoystick.activeSelf);

        var stick = Player.UJ;
        // Both stick parts are offset so PromptOff's reset can be seen. PromptOff closes the shop
        // within 1 s. By 1.5 s it has said goodbye, restored LJoystick and zeroed both positions,
        // and the goodbye is hidden again 3 s later.
        stick.joystick.anchoredPosition = new Vector2(-1, 0);
        stick.joystickBase.anchoredPosition = new Vector2(2, 2);
        M.StartCoroutine(M.PromptOff());
        Host.Run(1);
        Assert.False(Ui.marketScreen.activeSelf);
        Assert.False(Ui.GuiderText.gameObject.activeSelf);
        Host.Run(0.5f);
        Assert.Equal("Clerk : Have a great day!", Ui.GuiderText.text);
        Assert.True(Ui.GuiderText.gameObject.activeSelf);
        Assert.True(M.LJoystick.activeSelf);
        Assert.Equal(Vector2.zero, stick.joystick.anchoredPosition);
        Assert.Equal(Vector2.zero, stick.joystickBase.anchoredPosition);
        Host.Run(3);
        Assert.False(Ui.GuiderText.gameObject.activeSelf);
        Play.NoErrors();
    }
}
