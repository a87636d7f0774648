/*
 * Sits on a Game Services object, which each scene builds, and registers itself as the static
 * instance in Awake so that other scripts reach it without a reference. Each call hands an id from
 * its fields, or a score, on to Social and discards the result.
 */
using UnityEngine;

/// <summary>
/// Holds the achievement and leaderboard ids and passes progress, scores and the services' UIs on to
/// Social.
/// </summary>
public class GameServicesManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so after a scene load it points to the new scene's Game Services object.
    /// </summary>
    public static GameServicesManager mInstance;

    //Achievements
    public string Achievement_FirstBlood = "CgkI0000000000EAIQAQ";
    public string Achievement_LeagueofChampions = "CgkI0000000000EAIQAg";
    public string Achievement_TheEmperor = "CgkI0000000000EAIQAw";
    public string Achievement_TransformMaster = "CgkI0000000000EAIQBA";
    public string Achievement_SoloFinisher = "CgkI0000000000EAIQBQ";
    public string Achievement_FireDrago = "CgkI0000000000EAIQBg";
    public string Achievement_RisingStar = "CgkI0000000000EAIQBw";
    public string Achievement_BruteFighter = "CgkI0000000000EAIQCA";
    public string Achievement_SteelSamurai = "CgkI0000000000EAIQCQ";
    public string Achievement_Rookie = "CgkI0000000000EAIQCg";

    //Leaderboards
    public string Leaderboard_RobotsOwned = "CgkI0000000000EAIQCw";
    public string Leaderboard_CareerWins = "CgkI0000000000EAIQDA";
    public string Leaderboard_CareerLosses = "CgkI0000000000EAIQDQ";

    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Progress is a percentage; 100 completes the achievement.
    /// </summary>
    public void OnReportProgressToAchievements(string achievementId, double progress)
    {
        // The callback ignores the success flag, so callers get no result back.
        Social.ReportProgress(achievementId, progress, (bool success) => { });
    }

    public void OnAddScoreToLeaderBorad(string leaderboardId, long score)
    {
        // Social takes the score before the board id, the reverse of this method's parameters.
        Social.ReportScore(score, leaderboardId, (bool success) => { });
    }

    public void OnShowLeaderBoardsUI()
    {
        Social.ShowLeaderboardUI();
    }

    public void OnShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }
}
