/*
 * Counts the rewarded ads watched for office, market and train, plus how many remain in the
 * current allowance, and derives an unlock flag for each category. LiverpoorConfig holds the six
 * numbers and their dash-separated string, which PlayerData.LiverRelate stores. Start loads or
 * seeds that string. Every change through WatchedAds or ResetMarket recomputes the flags and saves
 * again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class LiverpoorConfig
{
    public int officeCount;
    /// <summary>
    /// Each allowance starts at its default of 3.
    /// </summary>
    public int officeLeft = LiverpoorManager.OfficeDefaultTime;
    public int marketCount;
    public int marketLeft = LiverpoorManager.MarketDefaultTime;
    public int trainCount;
    public int trainLeft = LiverpoorManager.TrainDefaultTime;

    public void ResetLeftTime()
    {
        officeLeft = LiverpoorManager.OfficeDefaultTime;
        marketLeft = LiverpoorManager.MarketDefaultTime;
        trainLeft = LiverpoorManager.TrainDefaultTime;
    }

    public void WatchAds(VideoType type)
    {
        switch (type)
        {
            case VideoType.Office:
                officeCount++;
                // Left counts are decremented with no lower bound; UnlockPanel stops offering the
                // ad once one reaches 0.
                officeLeft--;
                break;
            case VideoType.Market:
                marketCount++;
                marketLeft--;
                break;
            case VideoType.Train:
                trainCount++;
                trainLeft--;
                break;
            default:
                break;
        }
    }

    public string PersistedStr
    {
        get
        {
            string result = string.Empty;
            string fenge = "-";
            // A fresh config gives "0-3-0-3-0-3".
            result = officeCount + fenge + officeLeft + fenge + marketCount + fenge + marketLeft + fenge + trainCount + fenge + trainLeft;
            return result;
        }
        set
        {
            // Needs at least six integers in this order. Fewer makes the list index throw, and a
            // non-number makes int.Parse throw.
            string[] numArray = value.Split('-');
            List<int> listInt = new List<int>();
            foreach (string item in numArray)
            {
                listInt.Add(int.Parse(item));
            }
            officeCount = listInt[0];
            officeLeft = listInt[1];
            marketCount = listInt[2];
            marketLeft = listInt[3];
            trainCount = listInt[4];
            trainLeft = listInt[5];
        }
    }
}

public class LiverpoorManager : Singleton<LiverpoorManager>
{
    public UnlockPanel UnlockProty;
    public enum LiverType
    {
        Office,
        Market,
        Train,
        None
    }

    public const int OfficeDefaultTime = 3;
    public const int MarketDefaultTime = 3;
    public const int TrainDefaultTime = 3;
    public const int OfficeMaxTime = 50;
    public const int MarketMaxTime = 30;
    public const int TrainMaxTime = 30;
    /// <summary>
    /// 购买
    /// </summary>
    public const int UnlockTrainSC = 300;

    private LiverpoorConfig Config;

    // Use this for initialization
    void Start()
    {
        name = "LiverpoorManager";
        Config = new LiverpoorConfig();
        if (string.IsNullOrEmpty(Singleton<PlayerData>.Instance.LiverRelate))
        {            
            Singleton<PlayerData>.Instance.LiverRelate = Config.PersistedStr;
        }
        else
        {
            Config.PersistedStr = Singleton<PlayerData>.Instance.LiverRelate;
        }        
        // Unlock flags are not saved; they are recomputed from the loaded counts.
        CheckStatus();
    }

    public bool isOfficeUnlock { get; private set; }

    public bool isMarketUnlock { get; private set; }

    public bool isTrainUnlock { get; private set; }

    public LiverpoorConfig LiverConfig
    {
        get { return Config; }
    }

    private void CheckStatus()
    {
        // A category unlocks once its count reaches its maximum: 50 office, 30 market or 30 train
        // ads.
        isOfficeUnlock = Config.officeCount >= OfficeMaxTime;
        isMarketUnlock = Config.marketCount >= MarketMaxTime;
        isTrainUnlock = Config.trainCount >= TrainMaxTime;
    }

    /// <summary>
    /// Restores all three allowances and returns the new string without saving it to PlayerData.
    /// </summary>
    public string ResetLeftTime()
    {
        Config.ResetLeftTime();
        return Config.PersistedStr;
    }

    public void WatchedAds(VideoType type)
    {        
        Config.WatchAds(type);
        CheckStatus();
        Singleton<PlayerData>.Instance.LiverRelate = Config.PersistedStr;
    }

    /// <summary>
    /// Zeroing the market count locks the market category again.
    /// </summary>
    public void ResetMarket()
    {
        Config.marketCount = 0;
        CheckStatus();
        Singleton<PlayerData>.Instance.LiverRelate = Config.PersistedStr;
    }
}
