using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Menu robot picker: previews one robot, shows its price and handles buying and starting a fight.
/// </summary>
public class PlayerSelectionManager : MonoBehaviour
{
    public static PlayerSelectionManager mInstance;

    //The current character chosen by the player.
    int currentIndex;

    // ***** Remember to add the next character to the prefab array, otherwise the game will crash *****

    // Array of playable characters
    public GameObject[] mPlayers;
    /// <summary>
    /// mPlayerButtons, mPlayerName, PlayerSpecTextures and mPlayerPrice are indexed in parallel
    /// with mPlayers and must be at least as long.
    /// </summary>
    public GameObject[] mPlayerButtons;
    public Texture mPlayerButton_Highlight;
    public Texture mPlayerButton_Normal;
    public string[] mPlayerName;
    public Text mPlayerNameObj;
    public RawImage PlayerSpecRawImage;
    public Texture[] PlayerSpecTextures;

    //Price
    public int[] mPlayerPrice;
    public Text BuyText;
    public GameObject BuyButton;
    public GameObject ShopGUI;
    public GameObject LoadingGUI;

    private void Awake()
    {
        mInstance = this;
    }

    void Start ()
    {
        //Force enable first robot player
        GameData.SetCurrentPlayerStatus(0);

        //Instantiate the default character
        InstantiatePlayer(currentIndex);
    }

    /// <summary>
    /// Refreshes every robot's buy state through the shared currentIndex, then restores the
    /// selection.
    /// </summary>
    public void UpdateUnlockAllPlayers()
    {
        int tempIndex = currentIndex;

        for (int i = 0; i < mPlayers.Length; i++)
        {
            currentIndex = i;
            CheckItemPurchasesStatus();
        }

        currentIndex = tempIndex;
    }

    /// <summary>
    /// Instantiates the player character
    /// </summary>
    /// <param name="target">Target (Current Index) value. A 0 will bring up the first playable character in the array.</param>
    public void InstantiatePlayer(int target)
    {
        // Set the current index to target
        currentIndex = target;

        // Each call hides all previews and highlights only the target button.
        mPlayerNameObj.text = mPlayerName[currentIndex];

        // Deactivate all playable characters.
        for (int i = 0; i < mPlayers.Length; i++)
        {
            mPlayers[i].SetActive(false);
            mPlayerButtons[i].GetComponent<RawImage>().texture = mPlayerButton_Normal;
        }

        // By default, set the target ("0") to true
        mPlayers[target].SetActive(true);
        mPlayerButtons[target].GetComponent<RawImage>().texture = mPlayerButton_Highlight;

        //Update character spec
        PlayerSpecRawImage.texture = PlayerSpecTextures[currentIndex];

        //Check Purchase Status
        CheckItemPurchasesStatus();
    }

    #region Purchasing

    /// <summary>
    /// Applies buy state for currentIndex: an unowned robot shows its price and cannot be chosen.
    /// </summary>
    void CheckItemPurchasesStatus()
    {
        int mLocked = GameData.GetCurrentPlayerStatus(currentIndex);

        if(mLocked == 0)
        {
            BuyButton.SetActive(true);
            mPlayers[currentIndex].GetComponent<Button>().interactable = false;
            BuyText.text = string.Empty + mPlayerPrice[currentIndex];
        }
        else
        {
            BuyButton.SetActive(false);
            mPlayers[currentIndex].GetComponent<Button>().interactable = true;
        }
    }

    public void OnPurchasePlayer()
    {
        // Exactly enough coins is sufficient; with too few, the shop opens instead.
        if(GameData.GetTotalCoins() >= mPlayerPrice[currentIndex])
        {
            GameData.SetTotalCoins(GameData.GetTotalCoins() - mPlayerPrice[currentIndex]);
            // Coins are deducted before ownership is stored.
            GameData.SetCurrentPlayerStatus(currentIndex);

            BuyButton.SetActive(false);
            mPlayers[currentIndex].GetComponent<Button>().interactable = true;
        }
        else
        {
            ShopGUI.SetActive(true);
        }
    }

    #endregion

    public void OnNextPressed()
    {
        // Saves the previewed robot even when it is locked; nothing here checks ownership.
        GameData.SetCurrentPlayer(currentIndex);

        StartCoroutine(LoadYourAsyncScene());
    }

    IEnumerator LoadYourAsyncScene()
    {
        LoadingGUI.SetActive(true);

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }

        SceneManager.LoadScene(1);
    }
}
