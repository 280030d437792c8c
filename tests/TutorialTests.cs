/*
 * Drives the Tutorial scene's scripted intro forward with Host.Run and checks when NewAnim's UI
 * objects appear. It covers how TutorialPlayer's ThrowBall and Choose move the intro on, the
 * saving of the chosen partner and the switch to the Menu scene. Other tests cover the facing
 * check before the ball button, the Space speed toggle and the localized professor line.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void IntroRunsFromTheOpeningToSavingThePartnerAndLoadingMenu()
    {
        Play.Start("Tutorial");
        var intro = Play.Find<NewAnim>();
        // At 23.9 s the ball button is still hidden while uione is active, and it appears within
        // the next second.
        Host.Run(23.9f);
        Assert.True(intro.uione.activeSelf);
        Assert.False(intro.pixlballBttn.activeSelf);
        Host.Run(1);
        Assert.True(intro.pixlballBttn.activeSelf);

        intro.player.GetComponent<TutorialPlayer>().ThrowBall();
        Assert.False(intro.pixlballBttn.activeSelf);
        // After the throw, the joystick returns between 12.4 and 12.6 s later, with bellsprout
        // hidden.
        Host.Run(12.4f);
        Assert.False(intro.joystick.activeSelf);
        Host.Run(0.2f);
        Assert.True(intro.joystick.activeSelf);
        Assert.False(intro.bellsprout.activeSelf);

        // Holding the stick forward for 1.5 s hides it and starts the professor's next line. Four
        // seconds later the choice panel uisqui is shown.
        Play.Find<UltimateJoystick>().joystick.anchoredPosition = new Vector2(0, 1);
        Host.Run(1.5f);
        Assert.False(intro.joystick.activeSelf);
        Assert.StartsWith("Professor : Alright", intro.script.text);
        Host.Run(4);
        Assert.True(intro.uisqui.activeSelf);
        // Choosing Squirtle stores the slot in PlayerPrefs, and level 5 with full health for that
        // level in ZPlayerPrefs.
        intro.player.GetComponent<TutorialPlayer>().Choose("Squirtle");
        Host.Frame();
        Assert.False(intro.uisqui.activeSelf);
        Assert.Equal("Squirtle", PlayerPrefs.GetString("Slot1"));
        Assert.Equal(5, ZPlayerPrefs.GetInt("SquirtleLevel"));
        Assert.Equal(PokemonStats.MaxHealth("Squirtle", 5), ZPlayerPrefs.GetFloat("SquirtleHealth"));

        // The saving indicator shows before the Menu load, which comes between 28.9 and 29.1 s
        // after the choice. Slot1 survives the scene change.
        Host.Run(28.9f);
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        Assert.True(intro.saving.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal("Squirtle", PlayerPrefs.GetString("Slot1"));
        Play.NoErrors();
    }

    [Fact]
    public void BallButtonWaitsUntilTheBellsproutIsInFront()
    {
        Play.Start("Tutorial");
        var intro = Play.Find<NewAnim>();
        // With the bellsprout moved behind the player to z -4, the ball button stays hidden even
        // after 30 s. Turning the player 180 degrees to face it shows the button within 1.1 s.
        intro.bellsprout.transform.position = new Vector3(0, 1, -4);
        Host.Run(30);
        Assert.True(intro.uione.activeSelf);
        Assert.False(intro.pixlballBttn.activeSelf);

        intro.player.transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Run(1.1f);
        Assert.True(intro.pixlballBttn.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void SpaceDoublesTheSpeedAndRestoresIt()
    {
        Play.Start("Tutorial");
        // Each Space press flips timeScale between 2 and 1.
        Input.PressKey(KeyCode.Space);
        Host.Frame();
        Assert.Equal(2f, Time.timeScale);
        Input.PressKey(KeyCode.Space);
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Play.NoErrors();
    }

    [Fact]
    public void ProfessorSpeaksTheSystemLanguage()
    {
        // The culture is set before Play.Start and restored in finally, so a failed assert cannot
        // leave later tests running in Spanish.
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
            Play.Start("Tutorial");
            Host.Run(8.7f);
            Assert.Equal("Profesor: ... ¡nuestro mundo está habitado con muchos pixelmon!", Play.Find<NewAnim>().script.text);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
        Play.NoErrors();
    }
}
