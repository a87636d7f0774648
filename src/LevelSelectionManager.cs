/*
 * Drives the level selection screen. It marks level 0 unlocked, then shows each level button as
 * unlocked or locked from its saved status. It stores a chosen level only if that level is
 * unlocked.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour
{
    public static LevelSelectionManager mInstance;

    public GameObject[] mLevels;
    public Material GreyScaleMaterial;

    private void Awake()
    {
        mInstance = this;
    }

    private void Start()
    {
        // Keeps the first level always open; this call also runs GameData's level achievement
        // checks.
        GameData.SetCurrentLevelStatus(0);

        // mLevels[i] matches level status i; each entry needs a Button, a RawImage and a direct
        // child named "Lock".
        for(int i = 0; i < mLevels.Length; i++)
        {
            if(GameData.GetCurrentLevelStatus(i) == 1)
            {
                mLevels[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
                // A null material makes the RawImage use its default UI material, removing the
                // greyscale look.
                mLevels[i].GetComponent<UnityEngine.UI.RawImage>().material = null;
                mLevels[i].transform.Find("Lock").gameObject.SetActive(false);
            }
            else
            {
                mLevels[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
                mLevels[i].GetComponent<UnityEngine.UI.RawImage>().material = GreyScaleMaterial;
                mLevels[i].transform.Find("Lock").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same refresh as Start, without forcing level 0; TestMode calls it after unlocking every
    /// level.
    /// </summary>
    public void UpdateUnlockAllLevels()
    {
        for (int i = 0; i < mLevels.Length; i++)
        {
            if (GameData.GetCurrentLevelStatus(i) == 1)
            {
                mLevels[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
                mLevels[i].GetComponent<UnityEngine.UI.RawImage>().material = null;
                mLevels[i].transform.Find("Lock").gameObject.SetActive(false);
            }
            else
            {
                mLevels[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
                mLevels[i].GetComponent<UnityEngine.UI.RawImage>().material = GreyScaleMaterial;
                mLevels[i].transform.Find("Lock").gameObject.SetActive(true);
            }
        }
    }

    public void OnLevelSelect(int mLevel)
    {
        // A locked level is ignored, leaving the previously saved level in place.
        if (GameData.GetCurrentLevelStatus(mLevel) == 1)
        {
            //Set the chosen level for LevelManager.cs to read
            GameData.SetCurrentLevel(mLevel);
        }
    }
}
