using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTest : GameTest
{
    [Fact]
    public void FirstRunSeedsDefaultsLaterRunsKeepThemAndResetWipesThem()
    {
        // GetTempFileName creates an empty file, so the first run starts with no saved prefs and
        // seeds the defaults.
        var file = Path.GetTempFileName();
        System.Console.SetIn(new StringReader("show\nclick Exit\nshow\n"));
        Player.Main(new[] { file });
        // The second show is never read, because Exit quits first. So the scene is printed once.
        Assert.Equal(1, output.ToString().Split("scene MainMenu").Length - 1);
        Assert.Equal(1, output.ToString().Split("sound: music").Length - 1);
        Assert.Contains("MainMenu/Coins: text 100", output.ToString());
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVolume"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("ambientVolume"));
        Assert.True(PlayerPrefs.HasKey("b3"));
        Assert.Equal(0.3f, Manager.instance.musicAud.volume);
        Assert.Equal(1f, Manager.instance.sfxAud.volume);
        // This is written to the file straight away, so the restart below reads 250.
        PlayerPrefs.SetInt("coins", 250);

        Restart(file);
        Player.Start();
        Assert.Equal("250", Find<Text>("Coins").text);

        Restart(file);
        Engine.Load("Boot");
        // Set before the frame, so Awake and Start already see it.
        Find<Manager>("Manager").reset = true;
        Engine.Frame();
        Assert.Equal("100", Find<Text>("Coins").text);
        File.Delete(file);
    }
}
