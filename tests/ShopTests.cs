/*
 * Checks the robot picker, buying robots, level selection and starting a fight from a preview.
 * OpenRobots starts the program and taps through to level 1's robot picker. Locked or owned items
 * are set up by writing coins or zero-based unlock keys before Program.Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    static void OpenRobots()
    {
        Program.Start(false);
        Run("tap Play", "tap Fight", "tap Level 1");
    }

    [Fact]
    public void RobotPicker()
    {
        OpenRobots();
        Run("tap Robot 2");

        // Picking a locked robot shows its preview but disables it. It highlights that robot's
        // card, shows its name and specs, and offers Buy at a price of 2500.
        Assert.False(Shown("Preview 1"));
        Assert.True(Shown("Preview 2"));
        Assert.False(Find("Preview 2").GetComponent<Button>().interactable);
        Assert.Equal("Highlight", Find("Robot 2").GetComponent<RawImage>().texture.name);
        Assert.Equal("Normal", Find("Robot 1").GetComponent<RawImage>().texture.name);
        Assert.Equal("Robot 2", TextOf("Name"));
        Assert.Equal("Robot 2 specs", Find("Specs").GetComponent<RawImage>().texture.name);
        Assert.True(Shown("Buy"));
        Assert.Equal("2500", TextOf("Buy"));

        // Going back to the owned Robot 1 hides Buy and enables its preview.
        Run("tap Robot 1");
        Assert.False(Shown("Buy"));
        Assert.True(Find("Preview 1").GetComponent<Button>().interactable);
    }

    [Fact]
    public void BuyARobot()
    {
        GameData.SetTotalCoins(2500);
        OpenRobots();
        // Exactly 2500 coins buys Robot 2, leaving 0 coins and unlocking robot index 1.
        Run("tap Robot 2", "tap Buy");
        Assert.Equal(0, GameData.GetTotalCoins());
        Assert.Equal(1, GameData.GetCurrentPlayerStatus(1));
        Assert.False(Shown("Buy"));
        Assert.True(Find("Preview 2").GetComponent<Button>().interactable);

        // With no coins left, Buy on Robot 3 opens the shop popup and changes neither the robot
        // nor the coins.
        Run("tap Robot 3", "tap Buy");
        Assert.True(Shown("Shop Popup"));
        Assert.Equal(0, GameData.GetCurrentPlayerStatus(2));
        Assert.Equal(0, GameData.GetTotalCoins());
    }

    [Fact]
    public void LevelSelect()
    {
        Program.Start(false);
        Run("tap Play", "tap Fight");

        Assert.True(Find("Level 1").GetComponent<Button>().interactable);
        // An unlocked level has no material. A locked level has a material, a disabled button and
        // a visible Lock child.
        Assert.Null(Find("Level 1").GetComponent<RawImage>().material);
        Assert.False(Shown("Lock"));
        Assert.False(Find("Level 2").GetComponent<Button>().interactable);
        Assert.NotNull(Find("Level 2").GetComponent<RawImage>().material);
        Assert.True(Find("Level 2").transform.Find("Lock").gameObject.activeInHierarchy);
    }

    [Fact]
    public void OnlyAnUnlockedLevelIsSelected()
    {
        PlayerPrefs.SetInt("CurrentLevelStatus_3", 1);
        Program.Start(false);
        // Level 4 is index 3, which is unlocked, so the current level becomes 3. Calling
        // OnLevelSelect(5) directly for a locked level must leave it at 3.
        Run("tap Play", "tap Fight", "tap Level 4");
        Assert.Equal(3, GameData.GetCurrentLevel());

        LevelSelectionManager.mInstance.OnLevelSelect(5);
        Assert.Equal(3, GameData.GetCurrentLevel());
    }

    [Fact]
    public void StartAFight()
    {
        PlayerPrefs.SetInt("CurrentPlayerStatus_1", 1);
        OpenRobots();
        Run("tap Robot 2");

        // Tap is called directly so the loading screen can be checked before Engine.Frame loads
        // the fight. Current player index 1 means Robot 2, whose prefab is then cloned as the
        // player.
        Assert.True(Program.Tap("Preview 2"));
        Assert.Equal(1, GameData.GetCurrentPlayer());
        Assert.True(Shown("Loading"));

        Engine.Frame();
        Assert.Equal("Robot 2(Clone)", PlayerController.mInstance.mCurrentPlayer.name);
    }
}
