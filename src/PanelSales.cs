/*
 * Singleton that stacks the financial popups and one PanelGameSale per game ID, and resizes its
 * own RectTransform to fit them. A sale for a known game updates that game's panel, a new game ID
 * clones the template panel next to it, and removal destroys the game's panel. Each change to
 * which pieces are visible ends in UpdateContentSize.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelSales : Singleton<PanelSales>
{
    /// <summary>
    /// panel cost收益：上月发售游戏收益 - 代理费
    /// panel monthly：上月开发游戏基础费用
    /// panel 上面基础数值
    /// panel graph 底部图标
    /// </summary>

    [SerializeField]
    PanelFinacial PanelCost;
    [SerializeField]
    Sprite[] BackImages;
    [SerializeField]
    PanelGameSale PanelGameProty;

    RectTransform mRect;

    Dictionary<int, PanelGameSale> GameSaleDict = new Dictionary<int, PanelGameSale>();

    private void Start()
    {
        mRect = GetComponent<RectTransform>();
        GameTimeLoop.Instance.onTimeUpdate.AddListener(UpdateMonth);
        UpdateContentSize();
    }

    public void OnFinacialUpdate(int amount)
    {
        // Positive amounts go to income, and negative ones go to cost as positive values. Zero
        // changes nothing, not even the layout.
        if (amount > 0)
            PanelCost.OnIncomeUpdate(amount);
        else if (amount == 0)
            return;
        else
            PanelCost.OnoutcomeUpdate(-amount);
        UpdateContentSize();
    }

    void UpdateMonth(GameTimeLoop.FormatTime time)
    {
    }

    public void UpdateGameSale(int gameID, int amount)
    {
        if (GameSaleDict.ContainsKey(gameID))
        {
            // While a game's fans section is still showing, an update hides that section, toggles
            // the panel off and back on after a frame, and then adds the sale.
            if (GameSaleDict[gameID].isFansActive)
            {
                StartCoroutine(ShowBlink(GameSaleDict[gameID], gameID, amount));
            }
            else
            {
                GameSaleDict[gameID].UpdateSale(amount);
            }
        }
        else
        {
            var sale = Instantiate(PanelGameProty, PanelGameProty.transform.parent);
            sale.gameObject.SetActive(true);
            sale.UpdateSale(amount, gameID);
            GameSaleDict.Add(gameID, sale);
            UpdateContentSize();
        }
    }

    private IEnumerator ShowBlink(PanelGameSale obj, int gameID, int amount)
    {
        obj.UpdateContent();
        obj.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
        obj.gameObject.SetActive(true);
        obj.UpdateSale(amount);
    }

    public void RemoveGameSale(int gameID)
    {
        if (GameSaleDict.ContainsKey(gameID))
        {
            Destroy(GameSaleDict[gameID].gameObject);
            GameSaleDict.Remove(gameID);
            UpdateContentSize();
        }
    }

    public void UpdateContentSize()
    {
        float height = 0;
        int costActive = PanelCost.ActivePanel;
        float salesHeight = 0;

        foreach (var o in GameSaleDict)
        {
            salesHeight += o.Value.GetContentHeight();    
        }

        // Neighbouring sale panels overlap by 10 units, so n panels lose (n-1)*10 in total.
        if (GameSaleDict.Count > 0)
            salesHeight -= (GameSaleDict.Count - 1) * 10;

        float fillHeight = 0;
        // Example: one sale panel with fans (280) plus both popups gives 28 + 280 + 80 = 388. Both
        // popups with no sales give 40 + 80 = 120.
        if (costActive > 0 && salesHeight > 0) {
            fillHeight = 28;        
        }
        else {
            fillHeight = (salesHeight > 0 ? 23 : 0) 
            + (costActive > 0 ? 40 : 0);
        }
        height = fillHeight + salesHeight + costActive * 40;

        mRect.sizeDelta = new Vector2(mRect.rect.width, height);
    }

    enum ShowType
    {
        CostOnly,
        MonthlyOnly,
        Complete
    }
}
