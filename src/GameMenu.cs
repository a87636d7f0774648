/*
 * Sets up the main menu when the scene loads. A session count chooses between the welcome bonus
 * popup and the premium popup. It then opens the panel named by the "TargetGUI" key, resets that
 * key, and applies the saved audio setting to the listener and the toggle icon. Its buttons grant
 * the welcome coins, toggle audio, open store links and game services screens, or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
    //Main Menu GUIs
    public GameObject IndexGUI;
    public GameObject HomeGUI;
    public GameObject PlayersGUI;
    public GameObject currencyGUI;
    public GameObject LevelsGUI;
    public GameObject ShopGUI;

    public RawImage AudioGUI;
    public Texture AudioONTex;
    public Texture AudioOffTex;

    //Popups
    public GameObject WelcomeBonusPopup;
    public GameObject PremiumPopup;

    private void Awake ()
    {
        // The counter rises on every load of this scene, including returns from a fight, so it
        // counts menu loads rather than launches.
        int sessionsCount = PlayerPrefs.GetInt("SessionsCount", 0);
        sessionsCount++;
        PlayerPrefs.SetInt("SessionsCount", sessionsCount);

        // Only the load where the count becomes 1 shows the welcome bonus.
        if (sessionsCount == 1)
        {
            //Show Welome Bonus Popup
            WelcomeBonusPopup.SetActive(true);
        }
        else
        {
            // GameData.GameRunning is static and set just below. Later menu loads in the same run
            // therefore skip the premium popup, which appears only on the first menu load of each
            // later launch.
            if (!GameData.GameRunning)
            {
                PremiumPopup.SetActive(true);
            }
        }

        GameData.GameRunning = true;


        // Save the target level
        // This sets the target menu when swapping between scenes
        // PlayerPrefs is not ideal but gets the job done
        string tGUI = PlayerPrefs.GetString("TargetGUI", "Index");

        // Each case turns on one main panel. currencyGUI shows on Home and Levels but is hidden on
        // Index. A value matching no case leaves the panels as placed in the scene.
        switch (tGUI)
        {
            case "Index":
                IndexGUI.SetActive(true);
    
                HomeGUI.SetActive (false);
                PlayersGUI.SetActive (false);
                currencyGUI.SetActive(false);
                LevelsGUI.SetActive (false);
                break;

            case "Home":
                IndexGUI.SetActive(false);

                HomeGUI.SetActive(true);
                PlayersGUI.SetActive(false);
                LevelsGUI.SetActive(false);

                currencyGUI.SetActive(true);
                break;

            case "Levels":
                IndexGUI.SetActive(false);

                HomeGUI.SetActive(false);
                currencyGUI.SetActive(true);

                PlayersGUI.SetActive(false);
                LevelsGUI.SetActive(true);
                break;

        }
        
        // Reset so the next load without an explicit target opens Index; GameLinks sets Home or
        // Levels just before loading this scene.
        PlayerPrefs.SetString("TargetGUI", "Index");

        DefaultAudio();
    }

    #region Welcome Bonus

    public void WelcomeBonus()
    {
        // Adds 5000 to the saved total, and each call pays again. SetTotalCoins refreshes the
        // currency display if one exists.
        GameData.SetTotalCoins(GameData.GetTotalCoins() + 5000);
    }

    #endregion

    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.robotfight");
    }
    
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    
    public void OnQuit()
    {
        Application.Quit();
    }

    #region Audio On / Off

    void DefaultAudio()
    {
        string tempAudio = PlayerPrefs.GetString("GameAudio", "ON");

        if (tempAudio.Equals("ON"))
        {
            PlayerPrefs.SetString("GameAudio", "ON");
            AudioGUI.texture = AudioONTex;
            AudioListener.pause = false;
        }
        else
        {
            PlayerPrefs.SetString("GameAudio", "OFF");
            AudioGUI.texture = AudioOffTex;
            AudioListener.pause = true;
        }
    }

    public void OnAudioSelect()
    {
        // Anything stored other than "ON" counts as off, so pressing switches it on.
        string tempAudio = PlayerPrefs.GetString("GameAudio", "ON");

        if (tempAudio.Equals("ON"))
        {
            PlayerPrefs.SetString("GameAudio", "OFF");
            AudioGUI.texture = AudioOffTex;
            AudioListener.pause = true;
        }
        else
        {
            PlayerPrefs.SetString("GameAudio", "ON");
            AudioGUI.texture = AudioONTex;
            AudioListener.pause = false;
        }
    }

    #endregion

    #region Game Services

    public void OnLeaderboardsShow()
    {
        GameServicesManager.mInstance.OnShowLeaderBoardsUI();
    }

    public void OnAchievementsShow()
    {
        GameServicesManager.mInstance.OnShowAchievementsUI();
    }

    #endregion
}
