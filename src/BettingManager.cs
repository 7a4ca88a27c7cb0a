/*
 * Runs a repeating betting round: a one-second timer counts CurrentCountDown down, and at zero
 * draws a number from 1 to 50, pays out the round's bets, records the draw and starts a new
 * countdown. Bets are kept as parallel lists of area ids (BetList) and stakes (BetStakes), each
 * stake being the year-based limit at the moment of betting. Draw history and the unlocked bet
 * position count live in a BettingRecord, serialized into PlayerData.BetRelate after each draw and
 * each unlock. Listeners follow progress through OnTimeUpdate, OnBetUpdate, OnBetPositionUpdate
 * and OnBetResult.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BettingManager : Singleton<BettingManager>
{
    /// <summary>
    /// When nonzero, every draw uses this value instead of a random number.
    /// </summary>
    [SerializeField]
    private int DebugAmount;

    private BettingRecord CurrentRecord;

    /// <summary>
    /// Keyed by area id: 1 to 50 are single numbers, and 51 to 58 are the combined options, all
    /// filled by ReadBetConfig.
    /// </summary>
    private Dictionary<int, BetCell> BetDict = new Dictionary<int, BetCell>();

    public int CurrentCountDown { get; private set; }
    public List<int> BetList { get; private set; }
    /// <summary>
    /// Parallel to BetList: index i holds the stake paid for BetList[i]. ResetCountDown clears both
    /// lists together.
    /// </summary>
    private List<int> BetStakes = new List<int>();
    public int CurBetLimit { get; private set;}
    public int CurBetPosition {
        get
        {
            return CurrentRecord.betPosition;
        }
    }

    public GameTimeLoop.EventListenerWithOutParam OnTimeUpdate;
    public GameTimeLoop.EventListenerWithOutParam OnBetUpdate;
    public Event.EventWithOutParam OnBetPositionUpdate;
    

    /// <summary>
    /// Set when the player enters the station and cleared after each draw; while set, SetAni hides
    /// the lottery animation on the bottom bet button.
    /// </summary>
    private bool isPlayerOpen;

    private void Start()
    {
        name = "BettingManager";

        CurrentRecord = new BettingRecord();

        // On first run the default record's string is saved; on later runs history and position
        // are restored from the saved string.
        if (string.IsNullOrEmpty(Singleton<PlayerData>.Instance.BetRelate))
        {
            Singleton<PlayerData>.Instance.BetRelate = CurrentRecord.PersistedStr;
        }
        else
        {
            CurrentRecord.PersistedStr = Singleton<PlayerData>.Instance.BetRelate;
        }

        // BetList must exist before ResetCountDown, which clears it.
        BetList = new List<int>();
        LastWin = 0;
        ReadBetConfig();
        ResetCountDown();

        // TikTok runs every second after a one-second delay; the stake limit is computed after one
        // second and again on every year update.
        InvokeRepeating("TikTok", 1f, 1f);
        Invoke("InitBetLimit", 1);
        Singleton<GameTimeLoop>.Instance.onYearUpdate.AddListener(InitBetLimit);
    }

    private void InitBetLimit()
    {
        CurBetLimit = GetBetLimit();
    }

    private void ReadBetConfig()
    {
        List<BetCell> list = new List<BetCell>();

        // Single-number cells 1 to 50 keep odds of 0; their payout comes from GetOdds instead.
        for (int i = 0; i < 50; i++)
        {
            var cell = new BetCell(i + 1);
            list.Add(cell);
        }

        foreach (var item in list)
        {
            BetDict.Add(item.id, item);
        }

        // Options matching one property pay 1.5 times the stake, and options matching two
        // properties pay 3 times.
        List<BetCell> doubleOption = new List<BetCell>()
        {
            new BetCell() {id = 51, name = "大",nameEn = "BIG",odds = 1.5f},
            new BetCell() { id = 52, name = "小",nameEn = "SMALL", odds = 1.5f },
            new BetCell() { id = 53, name = "单",nameEn = "ODD", odds = 1.5f },
            new BetCell() { id = 54, name = "双",nameEn = "EVEN", odds = 1.5f },
            new BetCell() { id = 55, name = "大单",nameEn = "BIG\nODD", odds = 3f },
            new BetCell() { id = 56, name = "小单",nameEn = "SMALL\nODD", odds = 3f },
            new BetCell() { id = 57, name = "大双",nameEn = "BIG\nEVEN", odds = 3f },
            new BetCell() { id = 58, name = "小双",nameEn = "SMALL\nEVEN", odds = 3f },
        };

        foreach (var item in doubleOption)
        {
            BetDict.Add(item.id, item);
        }

    }


    public string GetBetName(int id)
    {
        var txt = string.Empty;

        if (BetDict.ContainsKey(id))
        {
            txt = BetDict[id].Name;
        }
        return txt;
    }

    public string ResetPosition()
    {
        // The position count goes back to the default, and the serialized record with that
        // position is returned.
        CurrentRecord.betPosition = ConstantData.DEFAULT_BET_POSITION;
        OnBetPositionUpdate.Invoke();
        return CurrentRecord.PersistedStr;
    }

    public void TryUnlockPosition()
    {
        // UnlockPosition runs only from the completion callback of the video ad.
        Singleton<AdsManager>.Instance.ShowVideoAds(VideoType.Bet, () =>
        {
            UnlockPosition();
        });
    }

    private void UnlockPosition()
    {
        // Positions are capped at DEFAULT_BET_POSITION plus MAX_UNLOCK_BET_POSITION; further
        // unlocks do nothing.
        if (CurrentRecord.betPosition >= ConstantData.DEFAULT_BET_POSITION + ConstantData.MAX_UNLOCK_BET_POSITION)
        {
            return;
        }
        CurrentRecord.betPosition++;
        UpdateSaveFile();
        OnBetPositionUpdate.Invoke();
    }

    private void UpdateSaveFile()
    {
        Singleton<PlayerData>.Instance.BetRelate = CurrentRecord.PersistedStr;
    }

    private void ResetCountDown()
    {
        BetList.Clear();
        BetStakes.Clear();
        // Debug mode uses a 60-second round.
        CurrentCountDown = ConstantData.IS_DEBUG_MODE ? 60 : ConstantData.BET_WAIT_TIME;
        OnBetUpdate.Invoke();
    }

    /// <summary>
    /// The draw happens on the tick that reaches zero, and RandomResult's ResetCountDown restarts
    /// the countdown right away, so it does not stay at zero.
    /// </summary>
    private void TikTok()
    {
        if (CurrentCountDown > 0)
        {
            CurrentCountDown--;
            SetAni();
            OnTimeUpdate.Invoke();
            if (CurrentCountDown == 0)
            {
                RandomResult();
                isPlayerOpen = false;
            }
        }
    }

    /// <summary>
    /// 用户进入投注站
    /// </summary>
    public void PlayerOpen()
    {
        isPlayerOpen = true;
    }

    private void SetAni()
    {
        if (Singleton<PanelBottom>.Instance)
        {
            var ani = Singleton<PanelBottom>.Instance.BtnBet.transform.Find("LotteryAni");
            // The animation shows only while betting is open, the bet feature is unlocked and the
            // player is not inside the station.
            ani.gameObject.SetActive(isBetable && Singleton<Timeline>.Instance.IsBetUnlock && !isPlayerOpen);
        }
    }
    public bool isBetable
    {
        get
        {
            // Remaining time must exceed BET_BLOCK_TIME, and bets placed must be fewer than
            // unlocked positions; e.g. with betPosition 3 and two bets placed, one more bet is
            // allowed.
            return (CurrentCountDown > ConstantData.BET_BLOCK_TIME) && (CurrentRecord.betPosition > BetList.Count);
        }
    }

    /// <summary>
    /// Year thresholds: below 5 gives 0, 5 to 10 gives 10, 11 to 20 gives 15, 21 to 40 gives 20,
    /// above 40 gives 25; e.g. year 12 gives 15.
    /// </summary>
    private int GetBetLimit()
    {
        int yearId = Singleton<GameTimeLoop>.Instance.CurrentTime.year;
        int result = 0;
        if (yearId > 40)
        {
            result = 25;
        }
        else if (yearId > 20)
        {
            result = 20;
        }
        else if (yearId > 10)
        {
            result = 15;
        }
        else if (yearId >= 5)
        {
            result = 10;
        }

        return result;
    }

    public bool Bet(int areaID)
    {
        // The limit is refreshed here so the stake matches the current year; BetArea's
        // affordability check uses the value before this refresh.
        CurBetLimit = GetBetLimit();
        if (isBetable)
        {
            BetList.Add(areaID);
            // The stake is stored with the bet, so the payout uses the amount actually paid even
            // if the limit changes during the round.
            BetStakes.Add(CurBetLimit);
            Singleton<PlayerData>.Instance.MinusSCPoint(CurBetLimit);
            OnBetUpdate.Invoke();
            return true;
        }
        return false;
    }

    public int LastWin { get; private set; }
    private int SerialAtari = 0;

    private void RandomResult()
    {
        // Random.Range with int bounds excludes the upper bound, so result is 1 to 50.
        int result = Random.Range(0, 50) + 1;
        if(DebugAmount != 0)
        {
            result = DebugAmount;
        }

        // History, payout, notification, reset, then save; ResetCountDown clears BetList and
        // BetStakes, so it must follow CheckResult.
        CurrentRecord.AddHistory(result);
        CheckResult(result);
        OnBetResult.Invoke(result);
        ResetCountDown();
        UpdateSaveFile();

    }


    public Event.EventWithSingleInt OnBetResult;

    private void CheckResult(int result)
    {
        int totalOdds = 0;
        bool isAtariNor = false;
        int index = 0;

        foreach (var id in BetList)
        {
            int stake = BetStakes[index++];
            if(id <= 50)
            {
                if(result == id)
                {
                    // Single-number hits pay stake times GetOdds, which reads the streak from
                    // earlier rounds because SerialAtari is updated only after the loop; e.g. a
                    // stake of 10 after two straight hits pays 10 × 35 = 350.
                    totalOdds += stake * GetOdds();
                    isAtariNor = true;
                }
            }
            else
            {
                if (BetDict[id].isAtari(result))
                {
                    // Combined payouts are truncated to int, e.g. a stake of 15 at 1.5 gives 22.
                    totalOdds += (int)(stake*BetDict[id].odds);
                    
                }
            }
        }

        // The streak counts consecutive rounds with at least one single-number hit;
        // combined-option hits do not extend it, and a round without such a hit resets it to 0.
        if (isAtariNor)
        {
            SerialAtari++;
        }
        else
        {
            SerialAtari = 0;
        }

        if (totalOdds > 0)
        {
            ShowAtari(result, totalOdds);
            // On a winning round LastWin holds the gross payout, without subtracting the stakes.
            LastWin = totalOdds;
            Singleton<PlayerData>.Instance.AddSCPoint(totalOdds);
        }
        else
        {
            // On a losing round LastWin is minus the total stake, or 0 when nothing was bet.
            LastWin = -BetStakes.Sum();
        }
    }

    private void ShowAtari(int result, int amount)
    {
        var pattern = Singleton<ConfigSaveFile>.Instance.IsChinese ? "本期科技投注站开奖号码为{0}，恭喜你获得投注奖励科技点{1}" : "The winning number of this technology betting station is {0}. Congratulations on getting the betting reward {1} technology points";
        var color_result = Tools.Colored("c1570a", result.ToString());
        var color_amount = Tools.Colored("1e7635", amount.ToString());
        var txt = string.Format(pattern, color_result, color_amount);
        Singleton<DialogManager>.Instance.ShowTips(txt, string.Empty, null, string.Empty, true);
    }

    /// <summary>
    /// Streak 0 or 1 pays 30 times the stake, streak 2 pays 35, and streak 3 or more pays 40.
    /// </summary>
    private int GetOdds()
    {

        int result = 30;
        if (SerialAtari == 2)
        {
            result = 35;
        }
        else if (SerialAtari >= 3)
        {
            result = 40;
        }
        return result;
    }

    public List<int> GetHistory()
    {
        // Returns the record's own list, so callers see later draws appended to it.
        return CurrentRecord.history;
    }
}
