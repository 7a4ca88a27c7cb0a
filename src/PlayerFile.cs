/*
 * Holds the player's saved state as one serializable record of public fields: identity, clock,
 * money, staff, research, market trends, achievements and card timers. It has no logic of its own.
 * Several groups of state, such as unlocked content, loans, betting and achievements, are kept as
 * single strings and not as structured fields.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家数据
/// 储存数据时使用的表格
/// </summary>
[System.Serializable]
public class PlayerFile
{
    public bool isMale;
    public string companyName;
    public string name;

    public int currentTime;
    /// <summary>
    /// Money is stored as a long, while the month's income in CurMonthIncome is an int.
    /// </summary>
    public long currentMoney;
    public int currentSC;  //当前SC点
    public int currentFan;  //当前粉丝数
    public int workPlaceID;

    /// <summary>
    /// 玩家技能包
    /// </summary>
    public List<int> skilList;
    public string unlockPlatform;
    public string unlockTheme;
    public string unlockGenre;

    /// <summary>
    /// 玩家雇员
    /// </summary>
    public List<Stuff> stuffList;
    /// <summary>
    /// The employee found by the current search, held apart from stuffList.
    /// </summary>
    public Stuff CurrentFindStuff;  //现在寻找到的雇员

    public int leftFreeDrawTime;
    public int lastPlayTime;
    public int HeadHunterTime; // 猎头剩余
    public string CurResearchSkill;// 当前研究的技能
    public string CurTrainning;//正在训练的员工id
    public GameDevelop CurrentDevGame;
    public int CurrentDevGameTime;
    public string CurrentSaleGame;

    /// <summary>
    /// Kept as a long because it only grows across months, unlike CurMonthIncome, which is per
    /// month.
    /// </summary>
    public long CumulativeIncom;  // 累计收入
    public int CurMonthIncome;  // 本月收入

    public int GoodGameCount; // 经典游戏计数

    public List<string> historyStrs;  

    public int CurrentTrendID;
    public int TrendRemainTime;
    public int CurrentPopular;
    public int PopularRemainTime;
    public int CurrentIndustyTrend;
    public int YearOfIndustyTrend;
    public string MarketRelate;

    public List<int> unlockArchieve; // 已经解锁的成就
    public bool isUnlockTrainning; // 技能训练是否已经解锁

    public int TutorialStep; // 教程进度

    public int BankruptTime; // 破产剩余时间
    public string CurrentLoan; // 当前贷款

    public string LastNews; // 最后一个弹框新闻

    public bool isBreak;      // 破纪录
    public int fame;          // 声望
    public string rankFame;   // 声望等级

    public string betRelate; // 赌博相关
    public string lotteryRelate; // 彩票
    public bool isDead; // 是否死亡

    public int boostCardLeftTime; // 加成卡剩余时间
    public int doubleCardLeftTime; // 双倍卡剩余时间
  
    public string ArchievementRelate; // 成就相关存档

    public bool isCheat;

    public string LiverRelate;
}
