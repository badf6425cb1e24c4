using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTest : GameTest
{
    GameplayScript Open()
    {
        Player.Start();
        Player.Command("click Play");
        Assert.Equal("Loading", Engine.activeScene);
        // One second is 60 frames, and the Loading scene hands over to Gameplay within that time.
        Player.Command("wait 1");
        Assert.Equal("Gameplay", Engine.activeScene);
        return GameplayScript.instance;
    }

    [Fact]
    public void PlayGoesThroughLoadingToGameplay()
    {
        Open();
        Assert.Equal("1", Find<Text>("Bet").text);
    }

    [Theory]
    [InlineData("313:7", 7)]
    [InlineData("31a:4", 4)]
    [InlineData("3aa:2", 2)]
    [InlineData("313:7,3aa:2", 2)]
    [InlineData("111:9,1aa:3", 0)]
    public void SpinPaysTheLastMatchingEntryTimesTheBet(string table, int amount)
    {
        var game = Open();
        for (int c = 0; c < 3; c++)
        {
            foreach (var o in game.Columns[c].Objects)
            {
                // The middle reel gets sprite "1" and the others get "3", so every row reads
                // "313". The name is set only if Slot/3.png or Slot/1.png exists.
                o.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(c == 1 ? "Slot/1" : "Slot/3");
            }
        }
        game.winCombinations = table.Split(',').Select(e => new winCombination { winCode = e.Split(':')[0], WinAmount = int.Parse(e.Split(':')[1]) }).ToList();
        Player.Command("click BetOne");
        Player.Command("click Spin");
        Player.Command("wait 5");
        // One BetOne click raises the bet from 1 to 2, so 100 coins become 100 - 2 + amount × 2.
        Assert.Equal(100 - 2 + amount * 2, PlayerPrefs.GetInt("coins"));
        Assert.Equal((amount * 2).ToString(), game.LastWin_t.text);
        Assert.All(game.checkers, c => Assert.True(c.currentObject.transform.GetChild(0).GetComponent<Image>().enabled));
        Assert.Equal(amount > 0, output.ToString().Contains("sound: win"));
    }

    [Fact]
    public void BetCyclesAndButtonsWaitForTheSpin()
    {
        Open();
        // Select is lazy, so each click happens when Assert.Equal enumerates the results, in
        // order.
        var bets = new[] { "BetOne", "BetOne", "BetOne", "BetMax" }.Select(b => { Player.Command("click " + b); return Find<Text>("Bet").text; });
        Assert.Equal(new[] { "2", "3", "1", "3" }, bets);
        Player.Command("click Spin");
        // Spinning takes the bet of 3 at once: 100 - 3 = 97.
        Assert.Equal(97, PlayerPrefs.GetInt("coins"));
        Assert.Contains("sound: spin", output.ToString());
        var buttons = new[] { "Spin", "BetOne", "BetMax", "Reset", "PayTable" }.Select(Find<Button>).ToList();
        Assert.All(buttons, b => Assert.False(b.interactable));
        Player.Command("wait 2");
        Assert.All(buttons, b => Assert.False(b.interactable));
        Player.Command("wait 3");
        Assert.All(buttons, b => Assert.True(b.interactable));
        Player.Command("click PayTable");
        Assert.Contains("555 100", Find<Text>("Table").text);
        Player.Command("click Close");
        Assert.False(GameplayScript.instance.Paytable.activeSelf);
    }

    [Fact]
    public void SpinWithFewerCoinsThanTheBetTakesNothing()
    {
        Open();
        PlayerPrefs.SetInt("coins", 2);
        Player.Command("click BetMax");
        Player.Command("click Spin");
        Assert.Equal(2, PlayerPrefs.GetInt("coins"));
        Assert.True(Find<Button>("Spin").interactable);
    }

    [Fact]
    public void CoinPlateClimbsByATenthOfTheGapAndDropsAtOnce()
    {
        Open();
        var plate = CoinPlateScript.instance;
        Assert.Equal("0", plate.CoinText.text);
        var shown = Enumerable.Range(0, 3).Select(i => { Engine.Frame(); return plate.CoinText.text; });
        // Each step adds a tenth of the gap to 100, truncated: 0 + 10 = 10, 10 + 9 = 19, 19 + 8.1
        // gives 27.
        Assert.Equal(new[] { "10", "19", "27" }, shown);
        // Taking 90 leaves 10, and the shown value drops straight there instead of climbing.
        plate.giveCoins(-90);
        Engine.Frame();
        Assert.Equal("10", plate.CoinText.text);
    }
}
