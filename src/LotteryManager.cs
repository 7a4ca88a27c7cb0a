/*
 * Holds the lottery prize table and the spin allowance. Start loads the eight prizes, then either
 * seeds PlayerData.LotteryRelate from a fresh LotteryConfig or restores the config from it. From
 * then on, TikTok runs every second to tick the cooldown, write the state back, toggle the bottom
 * button animation and raise OnTimeUpdate. GetLotteryItem spends a use and picks a prize by
 * weighted odds, and GetItemIcon and GetReward map the prize id to its sprite and its grant.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryItem
{
    public int id;
    public int amount;
    public int odds;
    public string name;
    public string nameEn;
    /// <summary>
    /// StartEdge and EndEdge are the prize's sector on the wheel in degrees; DialogLottery stops
    /// the pointer at a random angle between them.
    /// </summary>
    public int StartEdge;
    public int EndEdge;

    public string Name
    {
        get { return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEn; }
    }
}

public class LotteryManager : Singleton<LotteryManager>
{
    [SerializeField]
    private Sprite[] Icons;
    private LotteryConfig LotteryConfig;

    public Dictionary<int, LotteryItem> ItemDict = new Dictionary<int, LotteryItem>();
    public Event.EventWithOutParam OnTimeUpdate = new Event.EventWithOutParam();

    /// <summary>
    /// These read LotteryConfig, which is created in Start, so they can be used only after Start
    /// has run.
    /// </summary>
    public int CountDown { get { return LotteryConfig.CountDown; } }
    public int LeftFreeTime { get { return LotteryConfig.LeftFreeTime; } }
    public int LeftVideoTime { get { return LotteryConfig.LeftVideoTime; } }

    void Start()
    {
        gameObject.name = "LotteryManager";
        ReadConfig();
        LotteryConfig = new LotteryConfig();
        if (string.IsNullOrEmpty(PlayerData.Instance.LotteryRelate))
        {
            PlayerData.Instance.LotteryRelate = LotteryConfig.PersistedStr;
        }
        else
        {
            LotteryConfig.PersistedStr = PlayerData.Instance.LotteryRelate;
        }
        // The first tick comes after 1 second, then one every second; InvokeRepeating finds TikTok
        // by name.
        InvokeRepeating("TikTok", 1, 1);
    }

    void ReadConfig()
    {
        var listData = new List<LotteryItem>()
        {
            new LotteryItem { id = 1, amount = 1000, name = "1K金币", nameEn = "1K Coins", odds = 25, StartEdge = 185, EndEdge = 220 },
            new LotteryItem { id = 2, amount = 5, name = "科技点 x5", nameEn = "Technology points x5", odds = 20, StartEdge = 145, EndEdge = 170 },
            new LotteryItem { id = 3, amount = 48, name = "研发速度加倍卡1年", nameEn = "R&D speed double card 1 year validity period", odds = 3, StartEdge = 95, EndEdge = 125 },
            new LotteryItem { id = 4, amount = 50000, name = "50K金币", nameEn = "50K Coins", odds = 12, StartEdge = 50, EndEdge = 80 },
            new LotteryItem { id = 5, amount = 10, name = "科技点 x10", nameEn = "Technology points x10", odds = 15, StartEdge = 5, EndEdge = 35 },
            new LotteryItem { id = 6, amount = 5000, name = "5K金币", nameEn = "5K Coins", odds = 20, StartEdge = 320, EndEdge = 355 },
            new LotteryItem { id = 7, amount = 50, name = "科技点 x50", nameEn = "Technology points x50", odds = 3, StartEdge = 280, EndEdge = 310 },
            new LotteryItem { id = 8, amount = 48, name = "科技加倍卡1年", nameEn = "Sci-tech double card 1 year validity period", odds = 2, StartEdge = 230, EndEdge = 270 },
        };

        foreach (var item in listData)
        {
            ItemDict.Add(item.id, item);
        }
    }

    public string ResetLeftTime()
    {
        LotteryConfig.Reset();
        return LotteryConfig.PersistedStr;
    }

    void TikTok()
    {
        LotteryConfig.MinusCountDown();
        PlayerData.Instance.LotteryRelate = LotteryConfig.PersistedStr;
        // The animation shows only when the cooldown is over and free spins remain.
        SetAni(LotteryConfig.CountDown == 0 && LotteryConfig.LeftFreeTime > 0);
        OnTimeUpdate.Invoke();
    }

    void SetAni(bool bLotteryTime)
    {
        if (PanelBottom.Instance)
        {
            var tran = PanelBottom.Instance.BtnLottery.transform.Find("LotteryAni");
            tran.gameObject.SetActive(bLotteryTime && Timeline.Instance.IsLotteryUnlock);
        }
    }

    public LotteryItem GetLotteryItem(bool bFree)
    {
        if (bFree)
        {
            LotteryConfig.LeftFreeTime--;
            // Only a free spin restarts the cooldown; a video spin just spends a video use.
            LotteryConfig.ResetCD();
        }
        else
        {
            LotteryConfig.LeftVideoTime--;
        }

        LotteryItem result = null;
        var seed = Random.Range(0, 100);
        int pastOdds = 0;
        // The weights are cumulative and sum to 100, so a seed of 0–99 always lands on an item.
        // With items in the order added, seed 47 passes items 1 (25) and 2 (45) and stops at item
        // 3 (48).
        foreach (var item in ItemDict)
        {
            if (item.Value.odds + pastOdds > seed)
            {
                result = item.Value;
                break;
            }
            pastOdds += item.Value.odds;
        }

        return result;
    }

    public Sprite GetItemIcon(int id)
    {
        // Icons must be ordered by id, since id 1 reads Icons[0].
        return Icons[id - 1];
    }

    public void GetReward(LotteryItem item)
    {
        // Amounts here are fixed per id and do not read item.amount. Ids 3 and 8 grant 1, and an
        // unknown id grants nothing.
        switch (item.id)
        {
            case 1:
                PlayerData.Instance.AddPlayerMoney(1000);
                break;
            case 2:
                PlayerData.Instance.AddSCPoint(5);
                break;
            case 3:
                PlayerData.Instance.AddBoostTime(1);
                break;
            case 4:
                PlayerData.Instance.AddPlayerMoney(50000);
                break;
            case 5:
                PlayerData.Instance.AddSCPoint(10);
                break;
            case 6:
                PlayerData.Instance.AddPlayerMoney(5000);
                break;
            case 7:
                PlayerData.Instance.AddSCPoint(50);
                break;
            case 8:
                PlayerData.Instance.AddDoubleTime(1);
                break;
        }
    }
}
