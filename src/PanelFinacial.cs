/*
 * Holds the income and cost popups and activates the matching one as amounts arrive. ActivePanel
 * counts how many popups are currently shown.
 */
using UnityEngine;

public class PanelFinacial : MonoBehaviour
{
    [SerializeField]
    FinancialProty FinacialIncome;
    [SerializeField]
    FinancialProty FinacialOutcome;

    void Start()
    {

    }

    /// <summary>
    /// The result is 0, 1 or 2, and PanelSales multiplies it by 40 when sizing its layout.
    /// </summary>
    public int ActivePanel {
        get {
            int result = 0;
            result += FinacialIncome.gameObject.activeSelf ? 1 : 0;
            result += FinacialOutcome.gameObject.activeSelf ? 1 : 0;
            return result;
        }
    }

    public void OnIncomeUpdate(int amount)
    {
        FinacialIncome.gameObject.SetActive(true);
        FinacialIncome.AddAmount(amount);
    }

    public void OnoutcomeUpdate(int amount)
    {
        FinacialOutcome.gameObject.SetActive(true);
        FinacialOutcome.AddAmount(amount);
    }
}
