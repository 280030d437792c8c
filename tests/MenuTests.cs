using SIS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchShowsTheNoticeAndGivesFiveGoldOnce()
    {
        Play.Start("Menu");
        var menu = Play.Find<MenuManager>();
        Assert.True(menu.TutorialNotif.activeSelf);
        Host.Run(5.9f);
        Assert.Equal(0, DBManager.GetFunds("Gold"));
        Host.Run(0.2f);
        Assert.Equal(5, DBManager.GetFunds("Gold"));
        Assert.Equal("5", menu.goldText.text);

        SceneManager.LoadScene("Menu");
        Host.Run(7);
        Assert.Equal(5, DBManager.GetFunds("Gold"));
        Play.NoErrors();
    }
}
