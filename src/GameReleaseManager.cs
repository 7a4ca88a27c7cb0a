/*
 * Turns a reviewed GameHistory into a weekly sales schedule and pays out income each game week.
 * StartSalling computes a total unit count from market, platform, staff, fan and review factors,
 * then splits it over one of six share curves chosen by review rank. It stores that schedule on
 * the history before handing the history to PlayerData. UpdateWeak, subscribed to the weekly tick
 * in Start, walks PlayerData's list of selling games, pays one week per game from its salesRecord
 * and drops games whose record is used up; isSalling tracks whether that list is non-empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameReleaseManager : Singleton<GameReleaseManager>
{
    /// <summary>
    /// Keyed 0 to 5, where the key is the review rank ID minus one.
    /// </summary>
    private Dictionary<int, List<float>> salesDict = new Dictionary<int, List<float>>();
    private List<int> SalesPerWeek = new List<int>();
    public bool isSalling { get; private set; }
    void Start()
    {
        name = "GameReleaseManager";
        isSalling = false;

        ReadConfig();
        CheckSalling();
        Singleton<GameTimeLoop>.Instance.onWeekUpdate.AddListener(UpdateWeak);
    }

    /// <summary>
    /// Reading this consumes the first queued week and clears isSalling once the queue empties; it
    /// returns 0 when nothing is queued.
    /// </summary>
    public int SalesAmount
    {
        get
        {
            if (SalesPerWeek.Count > 0)
            {
                int sale = SalesPerWeek[0];
                SalesPerWeek.RemoveAt(0);
                if (SalesPerWeek.Count == 0)
                {
                    isSalling = false;
                }
                return sale;
            }
            else
            {
                return 0;
            }
        }
    }


    private void ReadConfig()
    {
        // Each curve sums to 1.0 and gives the share of total sales per week. The lengths are 10,
        // 9, 8, 7, 7 and 7 weeks.
        List<List<float>> tmp = new List<List<float>>()
        {
            new List<float>(){0.25f,0.2f,0.14f,0.11f,0.1f,0.08f,0.06f,0.03f,0.02f,0.01f},
            new List<float>(){0.25f,0.2f,0.14f,0.11f,0.1f,0.08f,0.06f,0.03f,0.03f},
            new List<float>(){0.25f,0.2f,0.14f,0.11f,0.1f,0.08f,0.06f,0.06f},
            new List<float>(){0.25f,0.21f,0.15f,0.13f,0.12f,0.09f,0.05f},
            new List<float>(){0.25f,0.21f,0.15f,0.13f,0.12f,0.09f,0.05f},
            new List<float>(){0.25f,0.21f,0.15f,0.13f,0.12f,0.09f,0.05f},
        };
        for (int i = 0; i < tmp.Count; i++)
        {
            salesDict.Add(i, tmp[i]);
        }

    }

    //发售游戏
    public void StartSalling(GameHistory develop)
    {

        int gamePrice = 0;
        float popularFactor = Singleton<IndustryTrendManager>.Instance.GetPopularFactor(develop.genreID);
        float techFactor = 0;

        float currentFac = Singleton<IndustryTrendManager>.Instance.GetCurrentFactor(develop.platFormID);
        float marketFactor = develop.MarketFactor;
        float addFactor = GameScopeManager.Instance.scopeDict[develop.scopeID].additionFactor;
        float occFactor = Singleton<GamePlatformManager>.Instance.platformDict[develop.platFormID].Occupacity;

        float mediaFactor = develop.CommentFactor;

        int basePrice = 10000;
        int bug = develop.ErrorCount;
        int bugs = develop.BugCount;
        int stuffAbility = 0;
        int curFans = Singleton<PlayerData>.Instance.CurrentData.currentFan;
        curFans = curFans < ConstantData.MAX_FANS_NUMBER ? curFans : ConstantData.MAX_FANS_NUMBER;

        //员工影响
        foreach (Stuff s in PlayerData.Instance.CurrentData.stuffList)
        {
            stuffAbility += s.Ability;
        }

        // Worked case: AddFactor 1, media 1.2, inner sum 1 + 0.1 + 0 + 0.2 + 0.1 + 0.1 - 4/200 +
        // 90/900 = 1.58, occupancy 0.4 and 20000 fans. The product is 10000 * 1.2 * 1.58 * 1.0 =
        // 18960, and the fan term is added after it, giving 18970.
        int salesAmount = (int)(develop.AddFactor * basePrice * mediaFactor * (1 + popularFactor + techFactor + currentFac + marketFactor + addFactor - (bug + bugs) / 200.0f + stuffAbility / 3.0f / 100.0f / 3.0f) * (0.6f + occFactor) + (curFans / 2.0f) / 1000.0f);

        if (ConstantData.IS_DEBUG_MODE)
        {
            salesAmount *= 100;
        }

        SalesPerWeek.Clear();

        // Rank IDs must be 1 to 6 to find a curve. Each week is truncated separately, so with
        // 18970 the first week of the ten-week curve is 4742, and the weeks can total slightly
        // less than salesCount.
        int id = GameReviewsManager.Instance.GetRankIDWithPoint(develop.CommentAll);
        foreach (float item in salesDict[id - 1])
        {
            SalesPerWeek.Add((int)(item * salesAmount));
        }

        // Schedule, total and price must be on the history before it goes to RelaseGame, because
        // UpdateWeak later reads salesRecord and GamePrice from the history that HistoryManager
        // returns.
        develop.salesRecord = new List<int>(SalesPerWeek);
        develop.salesCount = salesAmount;

        develop.gamePrice = GetGamePriceWithComment(develop.CommentAll);
        Singleton<PlayerData>.Instance.RelaseGame(develop);

        //新机种解锁检查
        Singleton<Timeline>.Instance.CheckUnlockScience();

        isSalling = true;
    }

    /// <summary>
    /// Restores isSalling from the saved selling list, so weekly payouts resume for games already
    /// on sale when this manager starts.
    /// </summary>
    private void CheckSalling()
    {
        List<PlayerData.SaleInfo> curSalling = PlayerData.Instance.CurSallingGame;
        if (curSalling.Count != 0)
            isSalling = true;
        else
            isSalling = false;
    }

    //每周更新游戏销量及利润
    private void UpdateWeak()
    {
        if (isSalling)
        {
            int Income = 0;
            List<PlayerData.SaleInfo> removeInfo = new List<PlayerData.SaleInfo>();
            List<PlayerData.SaleInfo> saleInfo = PlayerData.Instance.CurSallingGame;
            for (int i = 0; i < saleInfo.Count; i++)
            {
                PlayerData.SaleInfo info = saleInfo[i];
                GameHistory history = Singleton<HistoryManager>.Instance.GetGameInfo(info.gameID);
                // Fans from the release are granted once, in the first paid week.
                if (info.step == 0)
                {
                    Singleton<PlayerData>.Instance.AddFans(history.addFans);
                    Singleton<ArchieveManager>.Instance.CheckSingleFans(history.addFans);
                }
                if (info.step < history.salesRecord.Count)
                {
                    int saleNum = history.salesRecord[info.step];
                    // For example, 4742 units at GamePrice 5.5 give 26081 income.
                    int income = (int)(saleNum * history.GamePrice);
                    info.saleCount += saleNum;
                    info.step++;
                    Income += income;
                    PanelSales.Instance.UpdateGameSale(info.gameID, income);
                    Singleton<ArchieveManager>.Instance.CheckGameSales(info.saleCount);

                    info.recordStep = Singleton<Timeline>.Instance.CheckSaleEvent(history, info);
                    // The updated copy is written back so that step and counts persist even if
                    // SaleInfo is a value type.
                    saleInfo[i] = info;
                }
                else
                {
                    // A game is removed in the week after its last record entry, when step equals
                    // the record length.
                    PanelSales.Instance.RemoveGameSale(info.gameID);
                    Singleton<Timeline>.Instance.ShowGameDestiling(history.name, history.salesCount, history.GamePrice);
                    removeInfo.Add(info);
                }
            }

            //移除到期游戏
            foreach (var item in removeInfo)
            {
                // Removal happens after the loop so that the indices used in the for loop stay
                // valid.
                saleInfo.Remove(item);
            }

            removeInfo.Clear();

            Singleton<PlayerData>.Instance.CurSallingGame = saleInfo;
            isSalling = saleInfo.Count > 0 ? true : false;
            Singleton<GameTimeLoop>.Instance.PushIncom(Income);
        }
    }

    public bool IsGameSalling(int id)
    {
        List<PlayerData.SaleInfo> curSalling = PlayerData.Instance.CurSallingGame;
        foreach (var item in curSalling)
        {
            if (item.gameID == id)
                return true;
        }
        return false;
    }

    private int GetGamePriceWithComment(int point)
    {
        int price = 0;
        // Tiers by summed review points: 46 and up gives 60, 40-45 gives 55, 35-39 gives 50, 30-34
        // gives 45, 16-29 gives 40, and anything lower gives 30. Values are in tenths, so 42
        // points yields a price of 5.5.
        if (point >= 46)
        {
            price = 60;
        }
        else if (point >= 40)
        {
            price = 55;
        }
        else if (point >= 35)
        {
            price = 50;
        }
        else if (point >= 30)
        {
            price = 45;
        }
        else if (point >= 16)
        {
            price = 40;
        }
        else
        {
            price = 30;
        }
        return price;
    }

}
