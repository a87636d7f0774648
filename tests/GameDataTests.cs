using Xunit;

public class GameDataTests : GameTest
{
    [Fact]
    public void FirstBloodIsReportedWhenExactlyTwoLevelsAreUnlocked()
    {
        Program.Start(false);
        GameData.SetCurrentLevelStatus(0);
        Assert.DoesNotContain(GameServicesManager.mInstance.Achievement_FirstBlood, Output);

        GameData.SetCurrentLevelStatus(1);
        Assert.Contains("Achievement " + GameServicesManager.mInstance.Achievement_FirstBlood, Output);
    }
}
