/*
 * Drives fights through Program's text commands and checks the fight screen, the results screens,
 * reward amounts, saved progress, pausing, leaving and interstitial ads. Each test starts from the
 * clean state that GameTest's constructor sets. It then either calls StartFight for level 1 with
 * robot 1, or writes a level's unlock key to PlayerPrefs before Program.Start so that a later
 * level can be tapped. Assertions read scene objects by name through Find, Shown and TextOf, and
 * read console output through Printed, which clears what it returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    /// <summary>
    /// Reads the three reward labels, in the order fight, time and perfect. Transform.Find looks
    /// only at direct children, so each label must sit immediately under the results screen.
    /// </summary>
    static string[] Rewards(string screen)
    {
        return new[] { "Fight Reward", "Time Reward", "Perfect Reward" }.Select(name => Find(screen).transform.Find(name).gameObject.GetComponent<UnityEngine.UI.Text>().text).ToArray();
    }

    [Fact]
    public void FightSetup()
    {
        // Status keys are zero-based: index 2 belongs to Level 3, so this unlocks the level tapped
        // below.
        PlayerPrefs.SetInt("CurrentLevelStatus_2", 1);
        Program.Start(false);
        Run("tap Play", "tap Fight", "tap Level 3", "tap Preview 1");

        // Assert.Single with a predicate fails on zero or on several matches, so exactly one arena
        // must be shown.
        Assert.Single(new[] { "Arena 1", "Arena 2", "Arena 3" }, Shown);
        Assert.Equal("Robot 1", TextOf("Player HUD"));
        Assert.Equal("Robot 1 avatar", Find("Player HUD").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Instantiate appends (Clone) to the prefab name, so this expects two enemy prefabs cloned
        // in this order, with the enemy HUD naming the second.
        Assert.Equal(new[] { "Enemy 1(Clone)", "Enemy 2(Clone)" }, Resources.FindObjectsOfTypeAll<EnemyAI>().Select(enemy => enemy.gameObject.name));
        Assert.Equal("Enemy 2", TextOf("Enemy HUD"));
        Assert.Equal(2000, LevelManager.mInstance.mLevelReward);

        // The offset is taken before the player is moved, so the check below expects the camera to
        // follow the player at the same offset.
        Vector3 offset = Find("Camera").transform.position - PlayerController.mInstance.mCurrentPlayer.transform.position;
        PlayerController.mInstance.mCurrentPlayer.transform.position = new Vector3(5, 0, 0);
        // The timer shows minutes and seconds, so 65 seconds reads 01:05.
        Run("wait 65");
        Assert.Equal(new Vector3(5, 0, 0) + offset, Find("Camera").transform.position);
        Assert.Equal("01:05", TextOf("Timer"));
    }

    [Fact]
    public void FightEndAndResults()
    {
        // A level 1 win with no damage in under 30 seconds pays fight 1000, time 500 and perfect
        // 500, for 2000 coins. It unlocks status index 1, counts one win and stops the timer.
        StartFight();
        Run("hit enemy 100");
        Assert.True(Shown("You Win GUI"));
        Assert.Equal(new[] { "1000", "500", "500" }, Rewards("You Win GUI"));
        Assert.Equal(2000, GameData.GetTotalCoins());
        Assert.Equal(1, GameData.GetCurrentLevelStatus(1));
        Assert.Equal(1, GameData.GetCareerWins());
        Assert.False(TimerController.mInstance.canRunTimer);

        // StartFight does not clear PlayerPrefs, so the first fight's coins and win carry over. A
        // loss pays nothing, so the total stays 2000 and only the loss count rises.
        StartFight();
        Run("hit player 100");
        Assert.True(Shown("You Lose GUI"));
        Assert.False(Shown("You Win GUI"));
        Assert.Equal(new[] { "0", "0", "0" }, Rewards("You Lose GUI"));
        Assert.Equal(2000, GameData.GetTotalCoins());
        Assert.Equal(1, GameData.GetCareerLosses());
    }

    [Fact]
    public void TheFightEndsOnceWithEveryEnemyDown()
    {
        PlayerPrefs.SetInt("CurrentLevelStatus_2", 1);
        Program.Start(false);
        Run("tap Play", "tap Fight", "tap Level 3", "tap Preview 1", "hit enemy 100");
        // With two enemies, one knockout must leave the timer running and record no win yet.
        Assert.True(TimerController.mInstance.canRunTimer);
        Assert.Equal(0, GameData.GetCareerWins());

        // The second knockout ends the fight, so a later hit on the player must record neither a
        // loss nor the lose screen.
        Run("hit enemy 100", "hit player 100");
        Assert.Equal(1, GameData.GetCareerWins());
        Assert.Equal(0, GameData.GetCareerLosses());
        Assert.False(Shown("You Lose GUI"));
    }

    [Fact]
    public void TimeBonusBounds()
    {
        // Under 30 seconds pays 500, 30 up to under 60 pays 100, and 60 or more pays 0; 29.9 and
        // 59.9 sit just below each edge.
        foreach ((float seconds, string bonus) in new[] { (29.9f, "500"), (30f, "100"), (59.9f, "100"), (60f, "0") })
        {
            StartFight();
            // Set after the fight starts and before the finishing hit, so the bonus uses this
            // value and not the real elapsed time.
            TimerController.mInstance.mRawSeconds = seconds;
            Run("hit enemy 100");
            Assert.Equal(bonus, TextOf("Time Reward"));
        }
    }

    [Fact]
    public void AnyDamageLosesThePerfectBonus()
    {
        StartFight();
        // One point of damage loses the perfect bonus, leaving fight 1000 plus time 500, or 1500.
        Run("hit player 1", "hit enemy 100");
        Assert.Equal("0", TextOf("Perfect Reward"));
        Assert.Equal(1000 + 500, GameData.GetTotalCoins());
    }

    [Fact]
    public void PauseAndResume()
    {
        StartFight();
        // The timer text is read after pausing, so the five paused seconds must leave it
        // unchanged.
        Run("wait 2", "tap Pause");
        string held = TextOf("Timer");
        Run("wait 5");
        Assert.True(Shown("Pause Menu"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(held, TextOf("Timer"));

        Run("tap Resume", "wait 2");
        Assert.False(Shown("Pause Menu"));
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(held, TextOf("Timer"));
    }

    [Fact]
    public void LeaveTheFight()
    {
        StartFight();
        Run("tap Pause");
        // Tap is called directly so the state can be checked before the next frame: timeScale is
        // back to 1 and Loading is shown. Only after Engine.Frame does the reloaded fight show
        // 00:00.
        Assert.True(Program.Tap("Rematch"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Loading"));
        Engine.Frame();
        Assert.Equal("00:00", TextOf("Timer"));

        // Finishing a fight reached through Levels and then tapping Home must show Home and hide
        // Levels.
        Run("tap Pause", "tap Levels");
        Assert.True(Shown("Levels"));
        Run("tap Level 1", "tap Preview 1", "hit enemy 100", "tap Home");
        Assert.True(Shown("Home"));
        Assert.False(Shown("Levels"));
    }

    [Fact]
    public void InterstitialAd()
    {
        StartFight();
        // An interstitial is expected to load as soon as the fight starts.
        Assert.Contains("HandleInterstitialLoaded", Printed());

        Run("hit enemy 100", "tap Home");
        string printed = Printed();
        Assert.Contains("Interstitial ad ca-app-pub-0000000000000000/0000000000 shown", printed);
        // A load message must follow the close message, so closing one interstitial loads the
        // next.
        Assert.Contains("HandleInterstitialLoaded", printed.Substring(printed.IndexOf("HandleInterstitialClosed")));
    }

    [Fact]
    public void NoAdsAndCanShowAdKeepTheInterstitialHidden()
    {
        StartFight();
        // Each blocking condition is tried on its own: first NoAds set to true, then canShowAD
        // false with NoAds back to false. Neither call may print a shown message.
        PlayerPrefs.SetString("NoAds", "true");
        AdmobManager.mInstance.ShowInterstitial();
        PlayerPrefs.SetString("NoAds", "false");
        AdmobManager.mInstance.canShowAD = false;
        AdmobManager.mInstance.ShowInterstitial();
        Assert.DoesNotContain("shown", Printed());
    }
}
