/*
 * Fills a results panel when it starts. On the panel named "You Lose GUI" every reward reads 0 and
 * nothing is saved. On any other panel it unlocks the next level and adds the level, time and
 * perfect rewards to the saved coin total.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculateResults : MonoBehaviour
{
    public Text TimerText;
    public Text FightReward;
    public Text TimerReward;
    public Text PerfectReward;
    private void Start()
    {
        TimerText.text = TimerController.mInstance.mTimerText.text;

        // The same script serves both outcome panels, and only the GameObject name tells them
        // apart.
        if (this.gameObject.name.Equals("You Lose GUI"))
        {
            FightReward.text = 0 + string.Empty;
            TimerReward.text = 0 + string.Empty;
            PerfectReward.text = 0 + string.Empty;
        }
        else
        {
            // Unlocks the level after the one just played. Winning level 19 writes status 20,
            // which GetTotalUnlockedLevels does not count.
            GameData.SetCurrentLevelStatus(GameData.GetCurrentLevel() + 1);
            FightReward.text = LevelManager.mInstance.mLevelReward + string.Empty;
            GameData.SetTotalCoins(GameData.GetTotalCoins() + LevelManager.mInstance.mLevelReward);

            // Time bonus: under 30 seconds earns 500, 30 up to 60 earns 100, and 60 or more earns
            // nothing. For example, 45.2 seconds gives 100.
            if (TimerController.mInstance.mRawSeconds < 30)
            {
                TimerReward.text = 500 + string.Empty;
                GameData.SetTotalCoins(GameData.GetTotalCoins() + 500);
            }
            else if(TimerController.mInstance.mRawSeconds < 60)
            {
                TimerReward.text = 100 + string.Empty;
                GameData.SetTotalCoins(GameData.GetTotalCoins() + 100);
            }
            else
            {
                TimerReward.text = 0 + string.Empty;
            }

            // Any damage taken leaves CurrentHp below MaxHp, so there is no perfect bonus.
            if(PlayerController.mInstance.mCurrentPlayer.GetComponent<HealthSystem>().CurrentHp == PlayerController.mInstance.mCurrentPlayer.GetComponent<HealthSystem>().MaxHp)
            {
                /*
                    Perfect = Completing a fight without the player character having taken damage.
                */

                PerfectReward.text = 500 + string.Empty;
                GameData.SetTotalCoins(GameData.GetTotalCoins() + 500);
            }
            else
            {
                PerfectReward.text = 0 + string.Empty;
            }

        }
    }
}
