/*
 * Drives the menus through Program's commands. It checks which panels open at launch, the welcome
 * bonus, the audio switch, store links and quit, game services, the promo card, test mode and
 * saved progress. Most tests run in this process against the shared scene.
 * ProgressIsKeptAcrossRestarts instead runs the program twice as separate processes in one
 * temporary folder and reads their printed screens, so anything the second run shows from the
 * first must have been saved by the first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchAndMenuPanels()
    {
        Program.Start(false);
        // A first launch shows the welcome bonus popup over Index.
        Assert.True(Shown("Welcome Bonus Popup"));
        Assert.True(Shown("Index"));

        // GameRunning is reset, as the constructor does, before this second launch. That launch is
        // expected to show the premium popup instead of the welcome bonus.
        GameData.GameRunning = false;
        Program.Start(false);
        Assert.True(Shown("Premium Popup"));
        Assert.False(Shown("Welcome Bonus Popup"));

        Run("tap Close", "tap Play", "tap Fight", "tap Level 1", "tap Preview 1", "tap Pause", "tap Home");
        Assert.False(Shown("Premium Popup"));
        Assert.True(Shown("Home"));
        // Leaving a fight by Home saves Index as the target panel, even though Home is the panel
        // then shown.
        Assert.Equal("Index", PlayerPrefs.GetString("TargetGUI", ""));
    }

    [Fact]
    public void EachTargetGuiOpensItsPanel()
    {
        string[] panels = { "Index", "Home", "Levels", "Robots" };
        // Unknown matches no panel and must show all four panels at once. Coins is hidden only
        // when the target is Index.
        foreach (string target in new[] { "Index", "Home", "Levels", "Unknown" })
        {
            PlayerPrefs.SetString("TargetGUI", target);
            Program.Start(false);

            string[] shown = target == "Unknown" ? panels : new[] { target };
            Assert.Equal(shown, panels.Where(Shown));
            Assert.Equal(target != "Index", Shown("Coins"));
        }
    }

    [Fact]
    public void WelcomeBonus()
    {
        Program.Start(false);
        Run("tap Claim");

        // Claiming from an empty balance pays exactly 5000, updates the Coins label and closes the
        // popup.
        Assert.Equal(5000, GameData.GetTotalCoins());
        Assert.Equal("5000", TextOf("Coins"));
        Assert.False(Shown("Welcome Bonus Popup"));
    }

    [Fact]
    public void AudioOnOff()
    {
        Program.Start(false);
        Run("tap Play", "tap Audio");
        Assert.Equal("OFF", PlayerPrefs.GetString("GameAudio", ""));
        Assert.True(AudioListener.pause);
        Assert.Equal("Audio OFF", Find("Audio").GetComponent<UnityEngine.UI.RawImage>().texture.name);

        // Pause is cleared by hand so the next check shows that entering a fight reapplies the
        // saved OFF.
        AudioListener.pause = false;
        Run("tap Fight", "tap Level 1", "tap Preview 1");
        Assert.True(AudioListener.pause);

        Program.Start(false);
        // This later launch shows the premium popup, so Close comes first; Audio then switches
        // back to ON.
        Run("tap Close", "tap Play", "tap Audio");
        Assert.Equal("ON", PlayerPrefs.GetString("GameAudio", ""));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void AudioValuesOtherThanOnAreReadAsOff()
    {
        // Only the exact value ON counts as on. Lowercase on is read as off, pauses the listener
        // and is rewritten as OFF; Off is likewise rewritten when a fight starts.
        PlayerPrefs.SetString("GameAudio", "on");
        Program.Start(false);
        Assert.True(AudioListener.pause);
        Assert.Equal("OFF", PlayerPrefs.GetString("GameAudio", ""));

        PlayerPrefs.SetString("GameAudio", "Off");
        AudioListener.pause = false;
        Run("tap Play", "tap Fight", "tap Level 1", "tap Preview 1");
        Assert.True(AudioListener.pause);
        Assert.Equal("OFF", PlayerPrefs.GetString("GameAudio", ""));
    }

    [Fact]
    public void StoreLinksAndQuit()
    {
        Program.Start(false);
        Run("tap Play", "tap Rate", "tap More Games");
        string printed = Printed();
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.robotfight", printed);
        Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Studio", printed);

        // The run goes on after Quit so the pause menu's copies of Rate, More Games and Quit are
        // checked too. mQuit is cleared first, so the second Quit is seen on its own.
        Run("tap Quit");
        Assert.True(Engine.mQuit);

        Run("tap Fight", "tap Level 1", "tap Preview 1", "tap Pause", "tap Rate", "tap More Games");
        printed = Printed();
        Assert.Contains("id=com.example.robotfight", printed);
        Assert.Contains("id=Example+Studio", printed);

        Engine.mQuit = false;
        Run("tap Quit");
        Assert.True(Engine.mQuit);
    }

    [Fact]
    public void GameServices()
    {
        StartFight();
        // One win is expected to post a career wins score of 1 and First Blood at progress 100,
        // and each button prints that its UI was shown.
        Run("hit enemy 100", "tap Home", "tap Leaderboards", "tap Achievements");

        string printed = Printed();
        Assert.Contains("Leaderboard " + GameServicesManager.mInstance.Leaderboard_CareerWins + " score 1", printed);
        Assert.Contains("Achievement " + GameServicesManager.mInstance.Achievement_FirstBlood + " progress 100", printed);
        Assert.Contains("Leaderboards UI shown", printed);
        Assert.Contains("Achievements UI shown", printed);
    }

    [Fact]
    public void PromoCard()
    {
        Program.Start(false);
        Run("tap Play");
        string promo = Find("Promo").GetComponent<UnityEngine.UI.RawImage>().texture.name;
        // The label must end with the same character as the texture's name, so the picture, the
        // label and the link name the same game. The link check includes the newline, so a longer
        // id with the same beginning would not pass.
        Assert.Equal("Game " + promo.Last(), TextOf("Promo"));

        Run("tap Promo");
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.game" + promo.Last() + Environment.NewLine, Printed());
    }

    [Fact]
    public void TestModeUnlocksEverything()
    {
        PlayerPrefs.SetString("TargetGUI", "Levels");
        // Levels is the target so the level buttons are on screen. Test mode must unlock all 20
        // levels and 10 robots, print no disabled mark, and report the top level and robot
        // achievements.
        Program.Start(true);

        Assert.Equal(20, GameData.GetTotalUnlockedLevels());
        Assert.Equal(10, GameData.GetTotalUnlockedRobots());
        Assert.DoesNotContain("disabled", Engine.Screen());
        string printed = Printed();
        Assert.Contains(GameServicesManager.mInstance.Achievement_Rookie, printed);
        Assert.Contains(GameServicesManager.mInstance.Achievement_SoloFinisher, printed);
        Assert.Contains(GameServicesManager.mInstance.Achievement_FireDrago, printed);
    }

    [Fact]
    public void ProgressIsKeptAcrossRestarts()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The first run claims the bonus, turns audio off, buys Robot 3 from level 1, wins with it
        // and quits. The Shop tap after Quit must not open the shop popup.
        string first = Play(folder, "tap Claim", "tap Play", "tap Audio", "tap Fight", "tap Level 1", "tap Robot 3", "tap Buy", "tap Preview 3",
            "hit enemy 100", "tap Home", "tap Quit", "tap Shop");
        Assert.DoesNotContain("Shop Popup", first);

        // This later launch brings up the premium popup, so Close comes first. The coins shown are
        // 5000 from the bonus, less Robot 3's price, plus the win's 2000. The Level 2 and Preview
        // 3 lines must end right after their name and texture, with no disabled mark.
        string printed = Play(folder, "tap Close", "tap Play", "tap Fight", "tap Level 2", "tap Robot 3");
        Assert.Contains("Premium Popup", printed);
        Assert.Contains("Coins \"2000\"", printed);
        Assert.Contains("Audio <Audio OFF>", printed);
        Assert.Contains("Level 2 <Level>" + Environment.NewLine, printed);
        Assert.Contains("Preview 3" + Environment.NewLine, printed);
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Runs the example as its own program in that folder, typing the commands.
    /// </summary>
    static string Play(string folder, params string[] commands)
    {
        // Both runs use the same working directory, so whatever the program saves relative to it
        // carries over.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using Process example = Process.Start(start);
        // Commands are joined by newlines and input is then closed, so the program reads them all
        // and reaches end of input. Output is read to the end before WaitForExit, so a full output
        // pipe cannot stall the child.
        example.StandardInput.Write(string.Join("\n", commands));
        example.StandardInput.Close();
        string printed = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return printed;
    }
}
