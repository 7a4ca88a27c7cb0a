/*
 * Shows the month's total cost and income, starting at zero and refreshed each time GameTimeLoop
 * raises onFinancialUpdate. FinancialUpdate is the serializable UnityEvent type that carries the
 * MonthFinancial value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class FinancialUpdate : UnityEvent<MonthFinancial>
{
}

public class PanelCost : MonoBehaviour
{
    [SerializeField]
    Text descCost;
    [SerializeField]
    Text txtCost;
    [SerializeField]
    Text descIncome;
    [SerializeField]
    Text txtIncome;


    void Start()
    {
        InitUI();
        GameTimeLoop.Instance.onFinancialUpdate.AddListener(UpdateFinancial);
    }

    void InitUI()
    {
        bool isChinese = ConfigSaveFile.Instance.IsChinese;
        // The English labels are left empty.
        descCost.text = isChinese ? "成本" : string.Empty;
        descIncome.text = isChinese ? "收益" : string.Empty;
        UpdateFinancial(new MonthFinancial() { profit = 0, loss = 0 });
    }

    void UpdateFinancial(MonthFinancial financial)
    {
        txtCost.text = Tools.FormatMoney(financial.loss);
        txtIncome.text = Tools.FormatMoney(financial.profit);
    }
}
