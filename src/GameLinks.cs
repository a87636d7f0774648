/*
 * Button handlers for the fight scene. They cover pausing and resuming, store links and quitting.
 * They also load scene 1 for a rematch, or scene 0 with a saved menu target. On Awake it applies
 * the stored audio setting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GameLinks : MonoBehaviour
{
    public GameObject LoadingGUI;
    public GameObject PauseGUI;

    private void Awake ()
    {
        // Runs in Awake so the stored mute state applies before the scene's first frame.
        DefaultAudio ();
    }
    
    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.robotfight");
    }
    
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Rematch()
    {
        // Time.timeScale is global and persists across scene loads, so it is restored to 1 before
        // leaving a paused game.
        ResumeGame();

        StartCoroutine(LoadYourAsyncScene(1));
    }

    public void Home()
    {
        ResumeGame();

        // GameMenu reads this key on Awake to choose which panel opens, then resets it.
        PlayerPrefs.SetString("TargetGUI", "Home");

        StartCoroutine(LoadYourAsyncScene(0));
    }

    public void LevelSelection()
    {
        ResumeGame();

        PlayerPrefs.SetString("TargetGUI", "Levels");

        StartCoroutine(LoadYourAsyncScene(0));
    }

    IEnumerator LoadYourAsyncScene(int sceneIndex)
    {
        // Shows the loading panel, then yields one frame at a time until the async load reports
        // done.
        LoadingGUI.SetActive(true);

        // The Application loads the Scene in the background as the current Scene runs.
        // This is particularly good for creating loading screens.
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneIndex);
    
        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone) 
        {
            yield return null;
        }

        SceneManager.LoadScene (sceneIndex);
    }
    
    public void OnQuit()
    {
        Application.Quit();
    }

    #region Audio On / Off

    void DefaultAudio()
    {
        string tempAudio = PlayerPrefs.GetString("GameAudio", "ON");
        
        // Any stored value other than "ON" counts as off and is rewritten as "OFF".
        if (tempAudio.Equals("ON"))
        {
            PlayerPrefs.SetString("GameAudio", "ON");
            AudioListener.pause = false;
        }
        else
        {
            PlayerPrefs.SetString("GameAudio", "OFF");
            AudioListener.pause = true;
        }
    }

    #endregion

    #region Game Pause

    public void PauseGame()
    {
        PauseGUI.SetActive (true);
        // With a time scale of 0, Time.deltaTime is 0, so the fight timer stops advancing.
        Time.timeScale = 0.0f;
    }

    public void ResumeGame()
    {
        PauseGUI.SetActive (false);
        Time.timeScale = 1.0f;
    }

    #endregion
}
