/*
 * Draws a scrolling bar chart of one game's sales, with running totals for value, units and fans.
 * Each UpdateSales call adds to the totals, may raise the shared base value, and spawns a
 * GraphicsProty bar sized against that base. When the bars exceed the configured line count, the
 * oldest is taken off the list and kept until the MoveNext animation calls OnMoveNextFinish, which
 * destroys it. ClearAllContent resets the bars, the base and the totals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[Serializable]
public class OnSalesUpdate : UnityEvent<int>
{

}

public class PanelGraphics : MonoBehaviour
{
    [SerializeField]
    Color[] LineColors;
    [SerializeField]
    GraphicsProty ItemProty;
    List<GraphicsProty> ItemList = new List<GraphicsProty>();
    [SerializeField]
    Animator animator;
    int MaxLineCount = ConstantData.LineCount;

    [SerializeField]
    Text txtName;

    /// <summary>
    /// 销售量
    /// </summary>
    [SerializeField]
    Text descAmount;
    [SerializeField]
    TextAmount txtAmount;
    /// <summary>
    /// 销售额
    /// </summary>
    [SerializeField]
    Text descSale;
    [SerializeField]
    TextAmount txtSale;

    [SerializeField]
    Text descFans;
    [SerializeField]
    TextAmount txtFans;
    [SerializeField]
    private Color ColorGreen;
    [SerializeField]
    private Color ColorRed;

    int SaleCount;
    int SaleMoney;
    float GamePrice = 1;

    /// <summary>
    /// 根据销售额判断基准值，展示高度
    /// </summary>
    List<int> BaseList = new List<int>()
    {
        100, 1000, 5000, 10000, 20000,
        50000, 100000, 200000, 500000, 1000000,
    };

    int CurBase;
    int ColorIndex = 1;

    private void Awake()
    {
        ConfigSaveFile.Instance.onLanguageChanged.AddListener(UpdateLang);
        UpdateLang(ConfigSaveFile.Instance.IsChinese);
        txtSale.Change(0);
        CurBase = BaseList[0];
    }

    private void UpdateLang(bool isChinese)
    {
        descSale.text = isChinese ? "销售额:" : "Value:";
        descAmount.text = isChinese ? "销售量:" : "Sales:";
        descFans.text = isChinese ? "粉丝:" : "Fans:";
    }

    /// <summary>
    /// Raises CurBase to the first BaseList step strictly above the amount, or to the amount itself
    /// when it is past the last step. Existing bars are rescaled only when the base actually
    /// changed. Example: with base 100, a sale of 2500 sets the base to 5000, and a sale of 2000000
    /// sets it to 2000000. Amounts below the current base never lower it.
    /// </summary>
    void UpdateBase(int amount)
    {
        if (amount < CurBase)
            return;

        int origin = CurBase;

        bool isLarger = false;
        //更新基准值，以改变高度
        foreach (var baseSale in BaseList)
        {
            if (baseSale > amount)
            {
                CurBase = baseSale;
                isLarger = true;
                break;
            }
        }
        if (!isLarger)
            CurBase = amount;

        //更新当前高度
        if (origin != CurBase)
        {
            foreach (var o in ItemList)
            {
                o.UpdateWithNewAmount(CurBase);
            }
        }
    }

    public void UpdateSales(int sales, int withGameID = -1)
    {
        if (withGameID != -1)
        {
            InitGameBaseInfo(withGameID);
        }
        SaleMoney += sales;
        // Units are money divided by the game's price and truncated. GamePrice stays 1 until a
        // game ID supplies the real price.
        SaleCount += (int)(sales / GamePrice);
        txtSale.Change(SaleMoney);
        txtAmount.Change(SaleCount);
        
        // The base is updated before the new bar is created, so the new bar and all existing ones
        // are scaled against the same base.
        UpdateBase(sales);
        GraphicsProty obj = Instantiate(ItemProty, transform);
        obj.gameObject.SetActive(true);
        // ColorIndex stays 1, so LineColors needs at least two entries.
        obj.StartWithAmount(LineColors[ColorIndex], sales, CurBase);
        AudioManager.Instance.PlaySaleRecordAudio();

        ItemList.Add(obj);

        CheckLineCount();
    }

    void InitGameBaseInfo(int id)
    {
        var his = HistoryManager.Instance.GetGameInfo(id);
        //string name
        txtName.text = his.name;
        //float GamePrice
        GamePrice = his.GamePrice;

        //int fans
        txtFans.Change(his.addFans);
        txtFans.GetComponent<Text>().color = his.addFans >= 0 ? ColorGreen : ColorRed;
    }

    void CheckLineCount()
    {
        if (ItemList.Count > MaxLineCount)
        {
            ReadyToDestroy = ItemList[0].gameObject;
            ItemList.RemoveAt(0);
            animator.SetTrigger("MoveNext");
        }
    }

    GameObject ReadyToDestroy;
    public void OnMoveNextFinish()
    {
        if (ReadyToDestroy != null)
        {
            Destroy(ReadyToDestroy);
            ReadyToDestroy = null;
        }
    }

    public void ClearAllContent()
    {
        foreach (GraphicsProty item in ItemList)
        {
            Destroy(item.gameObject);
        }
        ItemList.Clear();
        CurBase = BaseList[0];
        SaleMoney = 0;
        SaleCount = 0;
    }
}
