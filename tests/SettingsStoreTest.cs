using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsStoreTest : GameTest
{
    [Fact]
    public void TogglesAndSlidersStoreAndApplyAndSfxOffSilencesClicks()
    {
        Player.Start();
        Player.Command("click Settings");
        Assert.True(Find<Toggle>("Music").isOn);
        Assert.Equal(0.3f, Find<Slider>("MusicVolume").value);
        Assert.Equal("100", Find<Text>("Coins").text);
        Player.Command("toggle Music");
        // A stored 1 means music is off.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(Manager.instance.musicAud.isPlaying);
        Player.Command("toggle Music");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.True(Manager.instance.musicAud.isPlaying);
        Player.Command("set SfxVolume 0.5");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sfxVolume"));
        Assert.Equal(0.5f, Manager.instance.sfxAud.volume);
        Player.Command("toggle Sfx");
        Assert.Equal(1, PlayerPrefs.GetInt("sfx"));
        // Clears the captured output so only sounds caused by Back are checked; with Sfx stored as
        // 1, the click must be silent.
        output.GetStringBuilder().Clear();
        Player.Command("click Back");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.DoesNotContain("sound: click", output.ToString());
    }

    [Fact]
    public void FirstVisitSelectsAvatarZeroAndLeavingKeepsTheChoiceAndName()
    {
        Player.Start();
        Player.Command("click Store");
        var store = Find<StoreScript>("Store");
        // Shows "Done" until leaving the store sets firstPlay to 1, and "Back" after that.
        Assert.Equal("Done", store.BackButtonText.text);
        AssertSelected(store, 0);
        Player.Command("click 2");
        Assert.Equal(2, PlayerPrefs.GetInt("avatar"));
        AssertSelected(store, 2);
        Player.Command("set Name Ann Lee");
        Player.Command("click Back");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("firstPlay"));
        Player.Command("click Store");
        store = Find<StoreScript>("Store");
        Assert.Equal("Back", store.BackButtonText.text);
        Assert.Equal("Ann Lee", store.AvatarName.text);
        AssertSelected(store, 2);
    }

    /// <summary>
    /// Of the first four avatar children, only the chosen one has the selected colour, and the
    /// shown sprite is named by its index.
    /// </summary>
    static void AssertSelected(StoreScript store, int avatar)
    {
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(i == avatar ? store.AvatarSelected : store.AvatarNotSelected, store.AvatarParent.GetChild(i).GetComponent<Image>().color);
        }
        Assert.Equal(avatar.ToString(), store.AvatarImage.sprite.name);
    }
}
