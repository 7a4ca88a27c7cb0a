/*
 * Keeps a fixed table of 21 achievements and unlocks each one when a player statistic reaches its
 * threshold, recording the game time of the unlock. ArchievementConfig holds id-to-unlock-time
 * pairs and is saved as a string in PlayerData.Archievement after every unlock. Wealth and Fans
 * thresholds are polled once a second from Start. Sales, Value, Comment and Special thresholds are
 * checked only when other code calls the matching Check method. Every unlock goes through
 * UnlockArchievenment, which saves, refreshes the bottom panel, shows a dialog and schedules the
 * finale once every entry is unlocked.
 */
using Event;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unlocked achievements, keyed by achievement id, with the game time of unlocking as the value.
/// </summary>
public class ArchievementConfig
{
    public Dictionary<int, int> ArchieveDict = new Dictionary<int, int>();

    /// <summary>
    /// Encodes pairs as id-time joined by '|', in dictionary enumeration order: {3: 120, 7: 455}
    /// gives "3-120|7-455", and an empty dictionary gives an empty string.
    /// </summary>
    public string PersistedStr
    {
        get
        {
            string result = string.Empty;
            foreach (var item in ArchieveDict)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result = result + "|";
                }
                result = result + item.Key + "-" + item.Value;
            }
            return result;
        }
        set
        {
            ArchieveDict.Clear();
            // A value with no '-', such as an empty string, leaves the dictionary empty. Otherwise
            // every '|' piece must be two integers joined by '-', or int.Parse throws, and a
            // repeated id makes Add throw.
            if (value.Contains("-"))
            {
                string[] strs = value.Split('|');
                foreach (var item in strs)
                {
                    string[] oneStrArr = item.Split('-');
                    ArchieveDict.Add(int.Parse(oneStrArr[0]), int.Parse(oneStrArr[1]));
                }
            }
        }
    }
}

/// <summary>
/// One achievement definition. unlockAmount is compared with a different statistic depending on
/// mType, and for Value it counts millions.
/// </summary>
public class Archievement
{
    public int id;
    public ArchievementType mType;
    public int unlockAmount;
    public int rewardSC;
    public string name = string.Empty;
    public string nameEn = string.Empty;
    public string desc = string.Empty;
    public string descEn = string.Empty;
    /// <summary>
    /// -1 means no icon or model; other values index the Icons and Models arrays.
    /// </summary>
    public int iconIndex = -1;
    public int fame;
    public int progress;

    public string Name
    {
        // Chosen on every read, so a language switch shows at once.
        get { return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEn; }
    }

    public string Desc
    {
        get { return Singleton<ConfigSaveFile>.Instance.IsChinese ? desc : descEn; }
    }
}

public class ArchieveManager : Singleton<ArchieveManager>
{
    public Dictionary<int, Archievement> archieveDict { get; private set; }
    [SerializeField]
    private Sprite[] Icons;
    [SerializeField]
    private Sprite[] Models;

    public ArchievementConfig Config;
    public const int SALE_CHAMPION_ID = 5;
    public const int STAR_STUDIO_ID = 9;
    public const int GAME_MASTER_ID = 13;
    // Use this for initialization
    void Start()
    {
        // Renames the GameObject the singleton lives on.
        name = "ArchieveManager";
        Config = new ArchievementConfig();
        // If nothing is saved yet, store the string of the fresh, empty config; otherwise rebuild
        // the unlock times from the saved string.
        if (string.IsNullOrEmpty(Singleton<PlayerData>.Instance.Archievement))
        {
            Singleton<PlayerData>.Instance.Archievement = Config.PersistedStr;
        }
        else
        {
            Config.PersistedStr = Singleton<PlayerData>.Instance.Archievement;
        }

        // The table must exist before the first CheckArchieveMent, which InvokeRepeating runs at
        // once by method name and then every second.
        ReadConfig();

        InvokeRepeating("CheckArchieveMent", 0, 1);
    }

    private void ReadConfig()
    {
        archieveDict = new Dictionary<int, Archievement>();
        //凭订单
        List<Archievement> listAchieves = new List<Archievement>();
        // Sales thresholds are compared with one game's sales, passed to CheckGameSales.
        listAchieves.Add(new Archievement { id = 0, mType = ArchievementType.Sales, unlockAmount = 10000, rewardSC = 20, name = "新的起点", nameEn = "New Start", desc = "单款游戏销售数达到10K", descEn = "Single game sales reached 10K", fame = 1000, progress = 1});
        listAchieves.Add(new Archievement { id = 1, mType = ArchievementType.Sales, unlockAmount = 100000, rewardSC = 20, name = "小获成功", nameEn = "Small Success", desc = "单款游戏销售数达到100K", descEn = "Single game sales reached 100K", fame = 2000, progress = 1});
        listAchieves.Add(new Archievement { id = 2, mType = ArchievementType.Sales, unlockAmount = 500000, rewardSC = 20, name = "大有可为", nameEn = "Have a Bright Future", desc = "单款游戏销售数达到500K", descEn = "Single game sales reached 500K", fame = 3000, progress = 1});
        listAchieves.Add(new Archievement { id = 3, mType = ArchievementType.Sales, unlockAmount = 1000000, rewardSC = 30, name = "销售季军", nameEn = "Third Place In Sales", desc = "单款游戏销售数达到1M", descEn = "Single game sales reached 1M", iconIndex = 0, fame = 5000, progress = 1});
        listAchieves.Add(new Archievement { id = 4, mType = ArchievementType.Sales, unlockAmount = 3000000, rewardSC = 40, name = "销售亚军", nameEn = "Sales Runner-up", desc = "单款游戏销售数达到3M", descEn = "Single game sales reached 3M", iconIndex = 1, fame = 20000, progress = 1});
        listAchieves.Add(new Archievement { id = SALE_CHAMPION_ID, mType = ArchievementType.Sales, unlockAmount = 6000000, rewardSC = 50, name = "销售冠军", nameEn = "Sales Champion", desc = "单款游戏销售数达到6M", descEn = "Single game sales reached 6M", iconIndex = 2, fame = 50000, progress = 1 });
        //工作室
        listAchieves.Add(new Archievement { id = 6, mType = ArchievementType.Wealth, unlockAmount = 1000000, rewardSC = 20, name = "新锐工作室", nameEn = "Aggressive Studio", desc = "工作室超过1M资产", descEn = "Studio assets exceed 1M", fame = 1000, progress = 1000000});
        listAchieves.Add(new Archievement { id = 7, mType = ArchievementType.Wealth, unlockAmount = 10000000, rewardSC = 30, name = "百佳工作室", nameEn = "Top100 Studio", desc = "工作室超过10M资产", descEn = "Studio assets exceed 10M", fame = 2000, progress = 10000000});
        listAchieves.Add(new Archievement { id = 8, mType = ArchievementType.Wealth, unlockAmount = 100000000, rewardSC = 40, name = "金牌工作室", nameEn = "Gold Studio", desc = "工作室超过100M资产", descEn = "Studio assets exceed 100M", iconIndex = 3, fame = 5000, progress = 100000000});
        listAchieves.Add(new Archievement { id = STAR_STUDIO_ID, mType = ArchievementType.Wealth, unlockAmount = 1000000000, rewardSC = 50, name = "明星工作室", nameEn = "Star Studio", desc = "工作室超过1000M资产", descEn = "Studio assets exceed 1000M", iconIndex = 4, fame = 10000, progress = 1000000000});
        //游戏制作
        listAchieves.Add(new Archievement { id = 10, mType = ArchievementType.Comment, unlockAmount = 1, rewardSC = 20, name = "爆款", nameEn = "Hot Selling", desc = "第一次游戏评分突破45分", descEn = "The first time game score exceeded 45 points", fame = 1000, progress = 1});
        listAchieves.Add(new Archievement { id = 11, mType = ArchievementType.Comment, unlockAmount = 10, rewardSC = 30, name = "制作达人", nameEn = "Talent Producer", desc = "游戏评分45+数量突破10款", descEn = "More than 10 games with a score of 45 or higher", fame = 5000, progress = 10});
        listAchieves.Add(new Archievement { id = 12, mType = ArchievementType.Comment, unlockAmount = 20, rewardSC = 40, name = "金牌制作人", nameEn = "Gold Producer", desc = "游戏评分45+数量突破20款", descEn = "More than 20 games with a score of 45 or higher", iconIndex = 5, fame = 5000, progress = 20});
        listAchieves.Add(new Archievement { id = GAME_MASTER_ID, mType = ArchievementType.Comment, unlockAmount = 50, rewardSC = 50, name = "游戏制作大师", nameEn = "Game Producing Master", desc = "游戏评分45+数量突破50款", descEn = "More than 50 games with a score of 45 or higher", iconIndex = 6, fame = 20000, progress = 50});
        //特殊成就
        listAchieves.Add(new Archievement { id = 14, mType = ArchievementType.Special, unlockAmount = 300, rewardSC = 20, name = "人见人爱", nameEn = "Everyone Likes Them", desc = "首次单款游戏粉丝增加300人", descEn = "The first time single game fans increased 300 people" , fame = 1000, progress = 1});
        // Id 14 is the only Special entry. Its 300 is compared with one game's fan gain in
        // CheckSingleFans, while the Fans entries compare with the total fan count.
        listAchieves.Add(new Archievement { id = 15, mType = ArchievementType.Fans, unlockAmount = 10000, rewardSC = 30, name = "魅力无双", nameEn = "Unparalleled Charm", desc = "粉丝数突破10K", descEn = "The number of fans broke through 10K", fame = 2000, progress = 10000});
        listAchieves.Add(new Archievement { id = 16, mType = ArchievementType.Fans, unlockAmount = 1000000, rewardSC = 40, name = "万众瞩目", nameEn = "Eye-Catching", desc = "粉丝数突破1M", descEn = "The number of fans broke through 1M", fame = 5000, progress = 1000000});
        // Value thresholds are in millions: 10 here means 10,000,000 of cumulative income in
        // CheckSaleCount.
        listAchieves.Add(new Archievement { id = 17, mType = ArchievementType.Value, unlockAmount = 10, rewardSC = 20, name = "第一桶金", nameEn = "First Bucket Of Gold", desc = "总销售额超过了10M", descEn = "Total sales exceeded 10M", fame = 1000, progress = 10});
        listAchieves.Add(new Archievement { id = 18, mType = ArchievementType.Value, unlockAmount = 100, rewardSC = 30, name = "极速积累", nameEn = "Rapid Accumulation", desc = "总销售额超过了100M", descEn = "Total sales exceeded 100M", fame = 2000, progress = 100});
        listAchieves.Add(new Archievement { id = 19, mType = ArchievementType.Value, unlockAmount = 1000, rewardSC = 40, name = "弯道超车", nameEn = "Curved Overtaking", desc = "总销售额超过了1000M", descEn = "Total sales exceeded 1000M", fame = 5000, progress = 1000});
        listAchieves.Add(new Archievement { id = 20, mType = ArchievementType.Value, unlockAmount = 5000, rewardSC = 50, name = "人生赢家", nameEn = "Life Winner", desc = "总销售额超过了5000M", descEn = "Total sales exceeded 5000M", fame = 10000, progress = 5000});

        // Ids run 0–20 with no gaps or repeats. A repeated id would make Add throw, and the total
        // of 21 is what UnlockArchievenment compares against to detect completion.
        foreach (var item in listAchieves)
        {
            archieveDict.Add(item.id, item);
        }
    }

    /// <summary>
    /// Runs every second. Only Wealth (current money) and Fans (total fans) are tested here; every
    /// other type falls to default and is left to its own Check method.
    /// </summary>
    private void CheckArchieveMent()
    {
        foreach (var item in archieveDict)
        {
            // Entries that PlayerData reports as unlocked are skipped before any threshold test.
            if (Singleton<PlayerData>.Instance.IsArchieveUnlock(item.Value.id))
            {
                continue;
            }
            Archievement mArchievement = item.Value;
            switch (mArchievement.mType)
            {
                case ArchievementType.Wealth:
                    if (Singleton<PlayerData>.Instance.CurrentData.currentMoney >= mArchievement.unlockAmount)
                    {
                        // UnlockArchievenment never changes archieveDict, so unlocking inside this
                        // loop keeps the enumeration valid.
                        UnlockArchievenment(mArchievement);
                    }
                    break;
                case ArchievementType.Fans:
                    if (Singleton<PlayerData>.Instance.CurrentData.currentFan >= mArchievement.unlockAmount)
                    {
                        UnlockArchievenment(mArchievement);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Several thresholds can pass in one call: an amount of 3,500,000 unlocks ids 0 to 4 if none
    /// is unlocked yet, each with its own dialog.
    /// </summary>
    public void CheckGameSales(int amount)
    {
        foreach (var item in archieveDict)
        {
            Archievement mArchievement = item.Value;
            if (Singleton<PlayerData>.Instance.IsArchieveUnlock(mArchievement.id))
            {
                continue;
            }

            if (mArchievement.mType == ArchievementType.Sales && amount >= mArchievement.unlockAmount)
            {
                UnlockArchievenment(mArchievement);
            }
        }
    }

    public void CheckSaleCount()
    {
        long incomeCount = Singleton<PlayerData>.Instance.CumulativeIncom;
        foreach (var item in archieveDict)
        {
            Archievement mArchievement = item.Value;
            if (Singleton<PlayerData>.Instance.IsArchieveUnlock(mArchievement.id))
            {
                continue;
            }

            // The long literal makes the multiplication 64-bit, since 5000 × 1,000,000 =
            // 5,000,000,000 would overflow int.
            if (mArchievement.mType == ArchievementType.Value && incomeCount >= mArchievement.unlockAmount * 1000000L)
            {
                UnlockArchievenment(mArchievement);
            }
        }
    }

    public void CheckCommentCount()
    {
        // Uses PlayerData's stored good-game count, whereas GetProgress recounts it from history.
        int GoodGameAll = Singleton<PlayerData>.Instance.GoodGameCount;
        foreach (var item in archieveDict)
        {
            Archievement mArchievement = item.Value;
            if (Singleton<PlayerData>.Instance.IsArchieveUnlock(mArchievement.id))
            {
                continue;
            }

            if (mArchievement.mType == ArchievementType.Comment && GoodGameAll >= mArchievement.unlockAmount)
            {
                UnlockArchievenment(mArchievement);
            }
        }
    }

    public void CheckSingleFans(int singleFans)
    {
        foreach (var item in archieveDict)
        {
            Archievement mArchievement = item.Value;
            if (Singleton<PlayerData>.Instance.IsArchieveUnlock(mArchievement.id))
            {
                continue;
            }

            if (mArchievement.mType == ArchievementType.Special && singleFans >= mArchievement.unlockAmount)
            {
                UnlockArchievenment(mArchievement);
            }
        }
    }

    /// <summary>
    /// Adds the id to Config first, so the string saved just after includes it. Add throws if the
    /// id is already in Config, so callers skip unlocked entries first.
    /// </summary>
    private void UnlockArchievenment(Archievement info)
    {
        Config.ArchieveDict.Add(info.id, Singleton<GameTimeLoop>.Instance.CurrentTimeInInt);
        Singleton<PlayerData>.Instance.UnlockArchievement(info);
        Singleton<PlayerData>.Instance.Archievement = Config.PersistedStr;
        Singleton<PanelBottom>.Instance.UpdateStatus(Singleton<GameTimeLoop>.Instance.CurrentTime);

        Singleton<DialogManager>.Instance.ShowArhieveDialog(info);
        // With 21 entries, the 21st unlock schedules ShowFinale by name four seconds after this
        // dialog is shown.
        if (Config.ArchieveDict.Count == archieveDict.Count)
        {
            Invoke("ShowFinale", 4);
        }
    }

    private void ShowFinale()
    {
        Singleton<DialogManager>.Instance.ShowFinale();
    }

    public List<Archievement> GetListWithType(ArchievementType type)
    {
        List<Archievement> list = new List<Archievement>();
        foreach (var item in archieveDict)
        {
            // Fans listings also include the Special entry, so Fans gives ids 14–16 while Special
            // alone gives only 14.
            if (item.Value.mType == type || (type == ArchievementType.Fans && item.Value.mType == ArchievementType.Special))
            {
                list.Add(item.Value);
            }
        }
        return list;
    }

    public Sprite GetArchieveIcon(int index)
    {
        // -1 gives null. Any other value must fall inside Icons, and the table uses iconIndex
        // values 0–6.
        if (index == -1)
        {
            return null;
        }
        return Icons[index];
    }

    public Sprite GetArchieveModel()
    {
        // Among unlocked achievements that have an icon, the last one met in enumeration wins; the
        // result is null if there is none.
        int index = -1;
        foreach (var item in archieveDict)
        {
            if (Singleton<PlayerData>.Instance.IsArchieveUnlock(item.Value.id))
            {
                if (item.Value.iconIndex != -1)
                {
                    index = item.Value.iconIndex;
                }
            }
        }

        if (index == -1)
        {
            return null;
        }
        return Models[index];
    }

    public long GetProgress(int id)
    {
        // Unknown ids return 0.
        if (archieveDict.ContainsKey(id))
        {
            Archievement mArchievement = archieveDict[id];
            long result = 0;
            Dictionary<int, GameHistory> historyList = Singleton<HistoryManager>.Instance.historyDict;
            switch (mArchievement.mType)
            {
                case ArchievementType.Comment:
                    int goodGameCount = 0;
                    foreach (var item in historyList)
                    {
                        // Counts history entries scoring at least GOOD_GAME_RANK, separately from
                        // PlayerData.GoodGameCount.
                        if (item.Value.CommentAll >= ConstantData.GOOD_GAME_RANK)
                        {
                            goodGameCount++;
                        }
                    }
                    result = goodGameCount;
                    break;
                case ArchievementType.Fans:
                    result = Singleton<PlayerData>.Instance.CurrentData.currentFan;
                    break;
                case ArchievementType.Sales:
                    // Sales and Special entries both report 0 progress.
                    result = 0;
                    break;
                case ArchievementType.Special:
                    break;
                case ArchievementType.Value:
                    // Returned in raw units, while Value thresholds are stored in millions, so a
                    // caller comparing this with unlockAmount must scale it.
                    result = Singleton<PlayerData>.Instance.CumulativeIncom;
                    break;
                case ArchievementType.Wealth:
                    result = Singleton<PlayerData>.Instance.CurrentData.currentMoney;
                    break;
                default:
                    break;
            }
            return result;
        }
        return 0;
    }

    /// <summary>
    /// Unlocks by id without threshold or already-unlocked checks; an unknown id makes the
    /// dictionary indexer throw.
    /// </summary>
    public void TestUnlockArchieve(int index)
    {
        UnlockArchievenment(archieveDict[index]);
    }
}
