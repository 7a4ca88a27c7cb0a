/*
 * Shows a running income or cost total that hides itself a fixed time after being enabled. Each
 * enable sets the label for its type and starts the countdown, and AddAmount adds to the total
 * while it is visible. When the time is up, the total resets to zero, the object deactivates, and
 * PanelSales recomputes its height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FinancialProty : MonoBehaviour
{
    public enum FinacialType
    {
        Income,
        Outcome,
    }

    [SerializeField]
    FinacialType finacialType;
    [SerializeField]
    Text txtDesc;
    [SerializeField]
    Text txtAmount;

    int Amount;

    private void OnEnable()
    {
        bool isCN = ConfigSaveFile.Instance.IsChinese;
        string desc = string.Empty;
        switch (finacialType)
        {
            case FinacialType.Income:
                desc = isCN ? "收益:" : "Income:";
                break;
            case FinacialType.Outcome:
                desc = isCN ? "成本:" : "Cost:";
                break;
        }

        txtDesc.text = desc;
        StartCoroutine(Disapper());
    }

    public void AddAmount(int amount)
    {
        Amount += amount;
        // Cost amounts arrive as positive values and are shown with a leading minus sign.
        string mask = finacialType == FinacialType.Outcome ? "-" : string.Empty;
        txtAmount.text = mask + Tools.FormatMoney(Amount);
    }

    IEnumerator Disapper()
    {
        yield return new WaitForSeconds(ConstantData.FinacialShowTime);
        Amount = 0;
        gameObject.SetActive(false);
        PanelSales.Instance.UpdateContentSize();
    }
}
