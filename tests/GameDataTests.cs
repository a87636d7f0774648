/*
 * Checks that unlocking robots and levels reports an achievement only when the unlocked total
 * reaches exactly a milestone. Both arrays are indexed by that total: setting status index i
 * unlocks item i + 1, so entry i + 1 names the achievement expected for that call. A null entry
 * means no achievement may be printed.
 */
using Xunit;

public class GameDataTests : GameTest
{
    [Fact]
    public void MilestonesFireOnlyAtExactTotals()
    {
        Program.Start(false);
        GameServicesManager services = GameServicesManager.mInstance;
        string[] levels = new string[21];
        levels[2] = services.Achievement_FirstBlood;
        levels[5] = services.Achievement_LeagueofChampions;
        levels[10] = services.Achievement_TheEmperor;
        levels[15] = services.Achievement_TransformMaster;
        levels[20] = services.Achievement_SoloFinisher;
        string[] robots = new string[11];
        robots[2] = services.Achievement_RisingStar;
        robots[5] = services.Achievement_BruteFighter;
        robots[8] = services.Achievement_SteelSamurai;
        robots[10] = services.Achievement_Rookie;

        for (int i = 0; i < 10; i++)
        {
            // Discards earlier output, so the count that follows covers this call only.
            Printed();
            GameData.SetCurrentPlayerStatus(i);
            Assert.Equal(robots[i + 1] == null ? 0 : 1, Printed().Split("Achievement ").Length - 1);
        }

        for (int i = 0; i < 20; i++)
        {
            Printed();
            GameData.SetCurrentLevelStatus(i);
            string printed = Printed();
            Assert.Equal(levels[i + 1] == null ? 0 : 1, printed.Split("Achievement " + levels[i + 1]).Length - 1);
            // Fire Drago is expected only on the twentieth level, together with Solo Finisher.
            Assert.Equal(i == 19, printed.Contains(services.Achievement_FireDrago));
        }
    }
}
