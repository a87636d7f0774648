/*
 * Unlocks all ten robots and twenty levels at start, then refreshes any selection screen present;
 * each unlock also runs GameData's reporting.
 */
using UnityEngine;

public class TestMode : MonoBehaviour
{
    private void Start()
    {
        for (int i = 0; i < 10; i++)
        {
            GameData.SetCurrentPlayerStatus(i);
        }

        if(PlayerSelectionManager.mInstance)
        {
            PlayerSelectionManager.mInstance.UpdateUnlockAllPlayers();
        }

        for (int i = 0; i < 20; i++)
        {
            GameData.SetCurrentLevelStatus(i);
        }

        if(LevelSelectionManager.mInstance)
        {
            LevelSelectionManager.mInstance.UpdateUnlockAllLevels();
        }
    }

    private void Update()
    {

    }
}
