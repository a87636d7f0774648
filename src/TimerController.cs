using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts fight time in seconds while canRunTimer is set; CalculateResults reads both the text and
/// the raw seconds.
/// </summary>
public class TimerController : MonoBehaviour
{
    public static TimerController mInstance;

    public Text mTimerText;

    public bool canRunTimer;

    public float mRawSeconds;

    private void Awake()
    {
        mInstance = this;
    }

    void Update ()
    {
        if (!canRunTimer)
            return;

        // Scaled delta time, so the timer stops while the game is paused.
        mRawSeconds += Time.deltaTime;
        SetTimer(mRawSeconds);
    }

    public void SetTimer(float mRawSec)
    {
        // Divide the seconds by 60 to make a time scale.
        // Parse it to a float, then use Mathf.Floor() to round 
        // the number to the nearest lowest number.
        //
        // Set the time in minutes by parsing the float to a string
        //
        string minutes = Mathf.Floor(mRawSec/60).ToString("00");

        // Modulo the seconds by 60
        // Round it down to whole seconds
        // Parse it to a string
        string mSec = Mathf.Floor(mRawSec % 60).ToString("00");

        // Example: 125.7 seconds shows "02:05"; minutes above 99 just grow wider.
        mTimerText.text = minutes + ":" + mSec;
    }
}
