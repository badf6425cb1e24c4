using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTest : GameTest
{
    [Fact]
    public void CountdownShowsHoursMinutesAndSecondsLeft()
    {
        while (System.DateTime.Now.Millisecond > 800) Thread.Sleep(10);
        PlayerPrefs.SetString("earnTime", System.DateTime.Now.AddSeconds(126).ToString());
        Player.Start();
        Assert.Equal("Available in 01:02:05", Find<Text>("EarnText").text);
    }

    [Fact]
    public void EarnOpenAfterRepeatTimeGivesCoinsThroughTheAdThenCountsDown()
    {
        // Stamped 3601 s back, just over the one-hour repeat time, so earning is already open.
        PlayerPrefs.SetString("earnTime", System.DateTime.Now.AddSeconds(-3601).ToString());
        Player.Start();
        Assert.True(Find<Button>("Earn").interactable);
        Assert.False(Find<MainMenuScript>("MainMenu").earnObject.activeSelf);
        Player.Command("click Earn");
        Assert.Equal("200", Find<Text>("Coins").text);
        // Either value passes, because a second boundary may fall between the click and the read.
        Assert.Matches("Available in (00:59:59|01:00:00)", Find<Text>("EarnText").text);
        Assert.False(Find<Button>("Earn").interactable);
        Assert.Matches("sound: click\\s+sound: click\\s+sound: win", output.ToString());
    }

    [Theory]
    [InlineData(0, 50, 5)]
    [InlineData(1, 100, 10)]
    [InlineData(2, 500, 10)]
    [InlineData(3, 1000, 10)]
    public void StakeSetsCostAndLinesThenLoadsGameplay(int id, int cost, int lines)
    {
        Player.Start();
        Player.Command("click Stakes");
        Assert.Equal("100", Find<SelectStake>("StakesPanel").coinText.text);
        Player.Command("click Stake" + id);
        Assert.Equal(cost, Manager.instance.currentMachineCost);
        Assert.Equal(lines, Manager.instance.currentLineCount);
        // Loading is the active scene at 0.95 s and Gameplay by 1.0 s.
        Player.Command("wait 0.95");
        Assert.Equal("Loading", Engine.activeScene);
        Player.Command("wait 0.05");
        Assert.Equal("Gameplay", Engine.activeScene);
    }
}
