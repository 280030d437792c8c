/*
 * Plays the Movie scene's scripted timeline on Movie1 and checks each stage at run times that add
 * up. The stages are the fade-in and caption, a white cut into the battle view with both health
 * bars, the damage, a chat shot, a badge popup and the end screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MovieTests
{
    [Fact]
    public void TimelineRunsFromOpeningFadeThroughBattleChatAndBadgeToEndScreen()
    {
        Play.Start("Movie");
        var movie = Play.Find<Movie1>();
        Assert.True(movie.CharizardAnim.GetBool("Fly"));
        Assert.False(movie.txt.gameObject.activeSelf);
        Host.Run(1);
        Assert.Equal(0, movie.blk.canvasRenderer.GetAlpha(), 3);
        Assert.True(movie.txt.gameObject.activeSelf);

        // 6.98 brings the clock to 7.98: the overlay is opaque again but the battle view is still
        // off. 0.02 more, reaching 8, switches to it.
        Host.Run(6.98f);
        Assert.Equal(1, movie.blk.canvasRenderer.GetAlpha(), 3);
        Assert.False(movie.gb.activeSelf);
        Host.Run(0.02f);
        Assert.Equal(Color.white, movie.blk.color);
        Assert.False(movie.cam1.activeSelf);
        Assert.True(movie.gb.activeSelf && movie.myhb.activeSelf && movie.enemyhb.activeSelf);
        Assert.Equal("Battle other pixel monsters!", movie.txt2.text);
        Assert.Equal(100, movie.bar.MaxValue);
        Assert.Equal(1, movie.bar.GetComponent<Image>().fillAmount);

        // At 9.5 the own bar holds 50 of 100, a fill of 0.5. At 11.5 the other health is 10, a
        // fill of 0.1.
        Host.Run(1.5f);
        Assert.Equal(50, movie.CurrentVal);
        Assert.Equal(0.5f, movie.bar.GetComponent<Image>().fillAmount);
        Host.Run(2);
        Assert.Equal(10, movie.OnixHealth.health);
        Assert.Equal(0.1f, movie.OnixHealth.bar.GetComponent<Image>().fillAmount, 3);

        // By 14.6 the battle view is gone and the animator is in the testcam state.
        Host.Run(3.1f);
        Assert.False(movie.gb.activeSelf);
        Assert.True(movie.c.activeSelf);
        Assert.True(movie.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("testcam"));
        Assert.Equal("Chat with other pixel monsters!", movie.txt.text);

        Host.Run(10);
        Assert.Equal("... and earn badges!", movie.bttleTxt.text);
        // The popup is found by its message, so exactly one Text may carry it. Its parent must sit
        // directly under the movie's canvas and show the rock badge sprite, and by 30.6 it is in
        // BadgeDelete.
        var popup = Object.FindObjectsOfType<Text>().Single(t => t.text == "You earned the Rock Badge!").transform.parent;
        Assert.Same(movie.canvas, popup.parent);
        Assert.Same(movie.RockBadge, popup.Find("Image").GetComponent<Image>().sprite);
        Host.Run(6);
        Assert.True(popup.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("BadgeDelete"));
        Assert.Same(movie.RockBadge, movie.Badge1.sprite);
        Assert.True(movie.Badge1.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("BigScale1"));

        // At 35.6 in total, the chat part is off and all three end-screen objects are on.
        Host.Run(5);
        Assert.False(movie.c.activeSelf);
        Assert.True(movie.end.activeSelf && movie.endTxt.activeSelf && movie.endTxt2.activeSelf);
        Play.NoErrors();
    }
}
