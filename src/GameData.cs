/// <summary>
/// This Script allows the player to update the value of CurrentPlayerStatus which determines whether or not a Robot is available.
/// </summary>
using UnityEngine;

/// <summary>
/// Static helpers that persist progress in PlayerPrefs: coins, the chosen level and robot,
/// per-index unlock flags (1 unlocked, 0 or absent locked), and career wins and losses. They also
/// report milestones to GameServicesManager.
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>
    /// Recomputed from zero by GetTotalUnlockedLevels on each call, so it holds only the count from
    /// the last call.
    /// </summary>
    public static int TotalLevelsUnlocked;
    /// <summary>
    /// Recomputed from zero by GetTotalUnlockedRobots on each call.
    /// </summary>
    public static int TotalRobotsUnlocked;
    public static int TotalCareerWins;
    public static int TotalCareerLosses;
    /// <summary>
    /// Static and never reset here, so it stays true across scene loads until the process ends.
    /// GameMenu uses it to show the premium popup once per launch.
    /// </summary>
    public static bool GameRunning;

    #region Coins

    /// <summary>
    /// Sets the coins in a target variable
    /// </summary>
    /// <param name="mCoins">Total number of coins. </param>
    public static void SetTotalCoins(int mCoins)
    {
        PlayerPrefs.SetInt("TotalCoins", mCoins);

        // Unity's bool conversion is false when no GameCurrency instance exists, so coins still
        // save in scenes without the currency display.
        if (GameCurrency.mInstance)
        {
            GameCurrency.mInstance.UpdateCurrency();
        }
    }

    /// <summary>
    /// Gets the coins from target variable.
    /// </summary>
    public static int GetTotalCoins()
    {
        return PlayerPrefs.GetInt("TotalCoins", 0);
    }

    #endregion

    #region Level System

    public static void SetCurrentLevel(int tempLevel)
    {
        PlayerPrefs.SetInt("CurrentLevel", tempLevel);
    }

    public static int GetCurrentLevel()
    {
        // Defaults to 0 when no level has been chosen, so the first level is played.
        return PlayerPrefs.GetInt("CurrentLevel", 0);
    }

    public static void SetCurrentLevelStatus(int targetLevelStatus)
    {
        // Writing an already unlocked level leaves the unlocked count unchanged.
        PlayerPrefs.SetInt("CurrentLevelStatus_" + targetLevelStatus, 1);

        // The count is checked after the write and must match exactly. Because a repeat unlock
        // does not change the count, every call made while the count sits on 2, 5, 10, 15 or 20
        // reports that achievement again.
        if (GetTotalUnlockedLevels() == 2)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_FirstBlood, 100);
        }
        else if(GetTotalUnlockedLevels() == 5)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_LeagueofChampions, 100);
        }
        else if (GetTotalUnlockedLevels() == 10)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_TheEmperor, 100);
        }
        else if (GetTotalUnlockedLevels() == 15)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_TransformMaster, 100);
        }
        else if (GetTotalUnlockedLevels() == 20)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_SoloFinisher, 100);
        }

        // This check sits outside the else-if chain, so it runs on every call, including the one
        // that reaches 20 levels.
        if (GetTotalUnlockedLevels () == 20 && GetTotalUnlockedRobots () == 10)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_FireDrago, 100);
        }
    }

    public static int GetCurrentLevelStatus(int tempLevelStatus)
    {
        return PlayerPrefs.GetInt("CurrentLevelStatus_" + tempLevelStatus, 0);
    }

    public static int GetTotalUnlockedLevels()
    {
        TotalLevelsUnlocked = 0;

        // Only indices 0 to 19 are counted, whatever other status keys exist.
        for (int i = 0; i < 20; i++)
        {
            if (GameData.GetCurrentLevelStatus(i) == 1)
            {
                TotalLevelsUnlocked++;
            }
        }

        return TotalLevelsUnlocked;
    }

    #endregion

    #region Player System

    public static void SetCurrentPlayer(int tempPlayer)
    {
        PlayerPrefs.SetInt("CurrentPlayer", tempPlayer);
    }

    public static int GetCurrentPlayer()
    {
        return PlayerPrefs.GetInt("CurrentPlayer", 0);
    }

    public static void SetCurrentPlayerStatus(int targetPlayerStatus)
    {
        PlayerPrefs.SetInt("CurrentPlayerStatus_" + targetPlayerStatus, 1);

        // Posts the robot count to the leaderboard on every call, before the milestone checks.
        GameServicesManager.mInstance.OnAddScoreToLeaderBorad(GameServicesManager.mInstance.Leaderboard_RobotsOwned, GetTotalUnlockedRobots());
        // Same exact-count pattern as levels: 2, 5, 8 and 10 robots each map to one achievement.
        if (GetTotalUnlockedRobots() == 2)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_RisingStar, 100);
        }
        else if (GetTotalUnlockedRobots() == 5)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_BruteFighter, 100);
        }
        else if (GetTotalUnlockedRobots() == 8)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_SteelSamurai, 100);
        }
        else if (GetTotalUnlockedRobots() == 10)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_Rookie, 100);
        }

        // The same combined check as in SetCurrentLevelStatus, so whichever unlock completes both
        // sets reports it.
        if (GetTotalUnlockedLevels() == 20 && GetTotalUnlockedRobots() == 10)
        {
            GameServicesManager.mInstance.OnReportProgressToAchievements(GameServicesManager.mInstance.Achievement_FireDrago, 100);
        }
    }

    public static int GetCurrentPlayerStatus(int tempPlayerStatus)
    {
        return PlayerPrefs.GetInt("CurrentPlayerStatus_" + tempPlayerStatus, 0);
    }

    public static int GetTotalUnlockedRobots()
    {
        TotalRobotsUnlocked = 0;

        // Counts indices 0 to 9 only.
        for (int i = 0; i < 10; i++)
        {
            if (GameData.GetCurrentPlayerStatus(i) == 1)
            {
                TotalRobotsUnlocked++;
            }
        }

        return TotalRobotsUnlocked;
    }

    #endregion

    #region Career

    public static void SetCareerWins()
    {
        // Reads the stored total, adds one and saves it, then posts the new total.
        PlayerPrefs.SetInt("CareerWins", GetCareerWins() + 1);

        GameServicesManager.mInstance.OnAddScoreToLeaderBorad(GameServicesManager.mInstance.Leaderboard_CareerWins, GetCareerWins());
    }

    public static int GetCareerWins()
    {
        return PlayerPrefs.GetInt("CareerWins", 0);
    }

    public static void SetCareerLosses()
    {
        // Same read, add one and post sequence as for wins.
        PlayerPrefs.SetInt("CareerLosses", GetCareerLosses() + 1);

        GameServicesManager.mInstance.OnAddScoreToLeaderBorad(GameServicesManager.mInstance.Leaderboard_CareerLosses, GetCareerLosses());
    }

    public static int GetCareerLosses()
    {
        return PlayerPrefs.GetInt("CareerLosses", 0);
    }

    #endregion
}
