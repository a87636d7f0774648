using UnityEngine;

/// <summary>
/// A robot's hit points. Knocking out the player's robot, or the last enemy still standing, ends the
/// fight once: the timer stops, the career count is kept and the result screen is shown.
/// </summary>
public class HealthSystem : MonoBehaviour
{
    public int MaxHp = 100;
    public int CurrentHp;

    private void Awake()
    {
        // Full health when the robot spawns.
        CurrentHp = MaxHp;
    }

    public void TakeDamage(int amount)
    {
        // The timer runs only while the fight is on, so blows after the end change nothing.
        if (!TimerController.mInstance.canRunTimer)
            return;

        CurrentHp -= amount;

        if (CurrentHp > 0)
            return;

        bool isPlayer = gameObject == PlayerController.mInstance.mCurrentPlayer;

        if (!isPlayer)
        {
            foreach (HealthSystem robot in Resources.FindObjectsOfTypeAll<HealthSystem>())
            {
                if (robot.gameObject != PlayerController.mInstance.mCurrentPlayer && robot.CurrentHp > 0)
                    return;
            }
        }

        TimerController.mInstance.canRunTimer = false;

        if (isPlayer)
        {
            GameData.SetCareerLosses();
        }
        else
        {
            GameData.SetCareerWins();
        }

        // CalculateResults tells the screens apart by this name, and pays in its Start.
        foreach (CalculateResults results in Resources.FindObjectsOfTypeAll<CalculateResults>())
        {
            if (results.gameObject.name.Equals("You Lose GUI") == isPlayer)
            {
                results.gameObject.SetActive(true);
            }
        }
    }
}
