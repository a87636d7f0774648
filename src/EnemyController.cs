/*
 * Spawns enemy prefabs at chosen spawn points and shows the latest enemy's name and avatar on the
 * health bar HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour
{
    public static EnemyController mInstance;

    public GameObject[] mEnemies;
    public Transform[] EnemyInstantiatePosition;
    public GameObject mCurrentEnemy;
    public Text HealthBarHUDName;
    public Image EnemyAvatarImage;

    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// mIndex picks the prefab and instantiatePos the spawn point. When a level spawns two enemies,
    /// mCurrentEnemy and the HUD keep only the second one.
    /// </summary>
    public void InstantiateEnemy(int mIndex, int instantiatePos)
    {
        mCurrentEnemy = Instantiate(mEnemies[mIndex], EnemyInstantiatePosition[instantiatePos].position, Quaternion.identity) as GameObject;
        EnemyAvatarImage.sprite = mCurrentEnemy.GetComponent<EnemyAI>().EnemyAvatar;
        HealthBarHUDName.text = mCurrentEnemy.GetComponent<EnemyAI>().EnemyName;
    }
}
