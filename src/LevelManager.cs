/*
 * Sets up a fight at scene start: computes the coin reward for the saved level and spawns that
 * level's enemies through EnemyController.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager mInstance;

    /// <summary>
    /// Read by CalculateResults as the win reward.
    /// </summary>
    public int mLevelReward;

    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Runs in Start, after every Awake in the scene, so EnemyController.mInstance is already
    /// assigned.
    /// </summary>
    private void Start()
    {
        /*
         * Each Level Reward = Current Level * 500 + 1000
        */

        mLevelReward = ((GameData.GetCurrentLevel() * 500) + 1000);

        // The first argument indexes EnemyController.mEnemies; a second enemy goes to spawn point
        // 1. Prefab indices reach 9, so mEnemies needs ten entries. A level outside 0 to 19 spawns
        // nothing.
        switch (GameData.GetCurrentLevel())
        {
            case 0:
                EnemyController.mInstance.InstantiateEnemy(0, 0);
                break;

            case 1:
                EnemyController.mInstance.InstantiateEnemy(1, 0);
                break;

            case 2:
                EnemyController.mInstance.InstantiateEnemy(0, 0);
                EnemyController.mInstance.InstantiateEnemy(1, 1);
                break;

            case 3:
                EnemyController.mInstance.InstantiateEnemy(2, 0);
                break;

            case 4:
                EnemyController.mInstance.InstantiateEnemy(1, 0);
                EnemyController.mInstance.InstantiateEnemy(2, 1);
                break;

            case 5:
                EnemyController.mInstance.InstantiateEnemy(3, 0);
                break;

            case 6:
                EnemyController.mInstance.InstantiateEnemy(4, 0);
                break;

            case 7:
                EnemyController.mInstance.InstantiateEnemy(4, 0);
                EnemyController.mInstance.InstantiateEnemy(4, 1);
                break;

            case 8:
                EnemyController.mInstance.InstantiateEnemy(5, 0);
                break;

            case 9:
                EnemyController.mInstance.InstantiateEnemy(5, 0);
                EnemyController.mInstance.InstantiateEnemy(4, 1);
                break;

            case 10:
                EnemyController.mInstance.InstantiateEnemy(6, 0);
                break;

            case 11:
                EnemyController.mInstance.InstantiateEnemy(7, 0);
                break;

            case 12:
                EnemyController.mInstance.InstantiateEnemy(6, 0);
                EnemyController.mInstance.InstantiateEnemy(7, 1);
                break;

            case 13:
                EnemyController.mInstance.InstantiateEnemy(8, 0);
                break;

            case 14:
                EnemyController.mInstance.InstantiateEnemy(6, 0);
                EnemyController.mInstance.InstantiateEnemy(8, 1);
                break;

            case 15:
                EnemyController.mInstance.InstantiateEnemy(8, 0);
                EnemyController.mInstance.InstantiateEnemy(8, 1);
                break;

            case 16:
                EnemyController.mInstance.InstantiateEnemy(9, 0);
                break;

            case 17:
                EnemyController.mInstance.InstantiateEnemy(9, 0);
                EnemyController.mInstance.InstantiateEnemy(7, 1);
                break;

            case 18:
                EnemyController.mInstance.InstantiateEnemy(9, 0);
                EnemyController.mInstance.InstantiateEnemy(8, 1);
                break;

            case 19:
                EnemyController.mInstance.InstantiateEnemy(9, 0);
                EnemyController.mInstance.InstantiateEnemy(9, 1);
                break;
        }
    }
}
