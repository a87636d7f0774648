using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored coin total; GameData refreshes it on every coin change.
/// </summary>
public class GameCurrency : MonoBehaviour
{
    public static GameCurrency mInstance;

    public Text mCurrencyText;

    private void Awake()
    {
        mInstance = this;
    }

    private void Start()
    {
        UpdateCurrency();
    }

    public void UpdateCurrency()
    {
        mCurrencyText.text = GameData.GetTotalCoins() + string.Empty;
    }
}
