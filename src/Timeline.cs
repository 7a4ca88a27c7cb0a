/*
 * Drives time-gated game events from localized news texts keyed by id and a table of timed feature
 * unlocks. Start has to fill HintDict before subscribing to the clock, because both the monthly
 * and the per-tick handlers index it directly. Each tick recomputes the feature flags and the
 * office tier from the current time. One-off announcements fire only on the exact matching tick.
 * Release counts gate the research types, and CheckSaleEvent announces series sales milestones and
 * returns the step reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 与时间强相关的系统管理器
/// 调度与消息的显示，以及游戏节点的发放（比如开放罚单功能）
/// </summary>
public class Timeline : Singleton<Timeline>
{
    /// <summary>
    /// 各种行业动态，提示的文字
    /// </summary>
    Dictionary<int, Hint> HintDict = new Dictionary<int, Hint>();
    /// <summary>
    /// 动态，行业新闻的ID列表
    /// </summary>
    readonly List<int> IndustryHint = new List<int> { 4, 5, 6, 7, 8 };
    /// <summary>
    /// 首发游戏的说明
    /// </summary>
    readonly int FirstRelease = 1;
    /// <summary>
    /// 游戏下架时的提示ID
    /// </summary>
    readonly int DelistingID = 2;
    /// <summary>
    /// 新游戏发售的提示ID
    /// </summary>
    readonly int GameRelease = 3;
    /// <summary>
    /// 游戏系列达到新的销售里程碑的 提示ID
    /// </summary>
    readonly int SaleEventID = 9;
    /// <summary>
    /// 切换工作室的ID
    /// </summary>
    readonly int[] WorkPlaceHint = { 10, 11, 12, 13 };
    /// <summary>
    /// 开放宣传功能的时间
    /// </summary>
    readonly int PromotionOpenTime = 672;
    /// <summary>
    /// 开放游戏研究的时间
    /// </summary>
    readonly int GameScopeOpenTime = 1152;
    /// <summary>
    /// 开放培训功能的时间
    /// </summary>
    readonly int TrainningOpenTime = 1632;
    /// <summary>
    /// 开放真知灼见功能的时间
    /// </summary>
    readonly int StarRankOpenTime = 1536;
    /// <summary>
    /// 解锁新的进度需要达到的游戏数量
    /// </summary>
    readonly int[] UnlockResearchCount = { 22, 10, 4, 2, 14, 0, 18, 7, 0 };
    /// <summary>
    /// 各种系统界面解锁时间
    /// </summary>
    Dictionary<int, UnlockFeature> unlockDict = new Dictionary<int, UnlockFeature>();

    /// <summary>
    /// 已解锁的写字楼档次
    /// </summary>
    public int workUnlockStop { get; private set; }
    /// <summary>
    /// 宣传功能是否开放
    /// </summary>
    public bool isPromotionActive { get; private set; }
    /// <summary>
    /// 游戏研究功能是否开放
    /// </summary>
    public bool isGameScopActive { get; private set; }
    /// <summary>
    /// 培训功能是否开放
    /// </summary>
    public bool isTranningActive { get; private set; }
    /// <summary>
    /// 排行榜功能是否开放
    /// </summary>
    public bool isStarRankActive { get; private set; }
    /// <summary>
    /// 类型研究是否开放
    /// </summary>
    public bool isGenreResearchActive { get; private set; }
    /// <summary>
    /// 技术研究是否开放
    /// </summary>
    public bool isTechResearchActive { get; private set; }

    /// <summary>
    /// 按时间解锁的功能
    /// </summary>
    public class UnlockFeature
    {
        /// <summary>
        /// Key under which the entry is stored in unlockDict, so ids must be distinct or the Add in
        /// InitUlockFeature throws.
        /// </summary>
        public int id;
        /// <summary>
        /// Clock value, in the same units as GameTimeLoop.CurrentTimeInInt, from which isUnlock
        /// turns true.
        /// </summary>
        public int unlockIime;
        public string name;
        public string nameEn;
        /// <summary>
        /// Set only on the office entries (ids 3, 4 and 7); every other entry keeps the default 0.
        /// </summary>
        public int extraNum;

        /// <summary>
        /// 功能的显示名称
        /// </summary>
        public string Name { get { return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEn; } }

        /// <summary>
        /// 距离解锁的剩余时间
        /// </summary>
        public string Time
        {
            get
            {
                // Remaining time is divided by 48 with integer division and floored to at least 1.
                // At current 576 with unlockIime 672 this gives 96/48 = 2. With 24 left it gives 0
                // and shows as 1, and a time already passed also shows as 1.
                var time = (unlockIime - Singleton<GameTimeLoop>.Instance.CurrentTimeInInt) / 48;
                time = time > 1 ? time : 1;
                return time.ToString();
            }
        }

        public int TimeInt
        {
            get
            {
                // Raw difference with no clamping, so it goes negative once the unlock time has
                // passed.
                return unlockIime - Singleton<GameTimeLoop>.Instance.CurrentTimeInInt;
            }
        }

        /// <summary>
        /// 功能是否解锁
        /// </summary>
        public bool isUnlock
        {
            get
            {
                var time = Singleton<GameTimeLoop>.Instance.CurrentTimeInInt;
                // The comparison is inclusive, so the feature counts as unlocked on the tick equal
                // to unlockIime.
                return time >= unlockIime;
            }
        }
    }

    /// <summary>
    /// 是否解锁了转盘抽游戏功能
    /// </summary>
    public bool IsLotteryUnlock
    {
        get
        {
            // Depends only on the tutorial state, not on the clock.
            return !Singleton<TutorialManager>.Instance.isTutorialLeft;
        }
    }
    /// <summary>
    /// 是否解锁了科技竞猜功能
    /// </summary>
    public bool IsBetUnlock
    {
        get
        {
            // Opens from year 5 of the game calendar onward, and is read fresh on every access.
            return Singleton<GameTimeLoop>.Instance.CurrentTime.year >= 5;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Renames the GameObject this component sits on.
        name = "Timeline";

        // Must run before InitBottomConfig, whose tick handler indexes HintDict by the office hint
        // ids.
        ReadConfig();

        InitUlockFeature();

        InitBottomConfig();

        // MonthUpdate handles the monthly news. The office and feature checks subscribe separately
        // to the per-tick event in InitBottomConfig.
        Singleton<GameTimeLoop>.Instance.onMonthUpdate.AddListener(MonthUpdate);
    }

    /// <summary>
    /// 初始化新闻相关的数据
    /// </summary>
    void ReadConfig()
    {
        // Description texts carry string.Format placeholders that callers fill by position. extra
        // holds the clock value at which a news or office hint is due, and stays 0 where no timing
        // applies.
        var list = new List<Hint>{
            new Hint {
                id=1,
                descCn ="新成立的游戏工作室{0}刚刚发布了第一款游戏{1}，市场表现比较平淡，我们很好奇它在将来能给我们带来什么惊喜。",
                descEn ="The newly established game studio {0} just released the first game {1}, the market performance is relatively dull and we are very curious about what surprises it will bring us in the future."
            },
            new Hint {
                id=2,
                descCn="{0}游戏已经退出市场。它卖出了{1}份，销售额达{2}。",
                descEn="{0} games have been withdrawn from the market. It sold {1} copies and sales reached {2}."
            },
            new Hint {
                id=3,
                descCn="我们新发布的游戏迎来了各大媒体的评测，{0}游戏，加油！",
                descEn="Our newly released game ushered the evaluation of major media, {0} game, come on!"
            },
            new Hint {
                id=4,
                descCn="Valva公司最近发布的Nsteam主机取得了革命性的成功，到目前为止，Nsteam已经占据了市场大量的份额。",
                descEn="Valva recently released Nsteam console has achieved revolutionary success and Nsteam has taken a large share of the market so far.",
                extra=48
            },
            new Hint {
                id=5,
                descCn="Nintd公司以最快的效率发布了产品Wuu One， 并且销售数量获得了惊人的成绩。",
                descEn="Nintd released the product Wuu one with the fastest efficiency and the sales has achieved amazing results.",
                extra=144
            },
            new Hint {
                id=6,
                descCn="MX Game吸取了之前的失败教训，mBox 360 在游戏性能下取得关键性的进展。销售数字已经超过了预期。",
                descEn="MX Game draws on the lessons of failure before and mBox 360 has made critical progress in game performance. Sales figures have exceeded expectations.",
                extra=240
            },
            new Hint {
                id=7,
                descCn="VR Star在早前一周发布的VR Gear 取得了突破性 的进展，目前为止已经获得了市场销售榜第一的宝座。",
                descEn="VR Star made a breakthrough in the VR Gear released a week ago and has already won the top spot in the market.",
                extra=432
            },
            new Hint {
                id=8,
                descCn="事实证明，SuperGame公司发布的Smart Wear 是一场革命性的举动。一举打破了沉寂多年的游戏市场。",
                descEn="It turns out that SuperGame's Smart wear is a revolutionary move. It broke the game market that has been silent for many years.",
                extra=912
            },
            new Hint {
                id=9,
                descCn="{0}已经突破了{1}的销售记录，这是{2}历史上的一个重要时刻。",
                descEn="{0} has broken through the {1} sales record which is an important moment in the history of {2}."
            },
            new Hint {
                id=10,
                descCn="空气是越来越沉闷了，我需要更换一个更舒适的地方才能好好工作。",
                descEn="The air is getting dull and I need to change a more comfortable place to work well.",
                extra=432
            },
            new Hint {
                id=11,
                descCn="为了公司长远的发展，我需要更换一个更大的办公环境并招聘一些员工来一起工作。",
                descEn="For the company's long-term development I need to replace a larger office environment and hire some employees to work together.",
                extra=912
            },
            new Hint {
                id=12,
                descCn="这里交通不便，导致员工招聘是越来越困难。去换个中心地带的办公场所吧。",
                descEn="Traffic is inconvenient here and it makes it difficult to recruit new employees. Go to the office space in the center.",
                extra=1392
            },
            new Hint {
                id=13,
                descCn="经营了这么多年，公司名气也是越来越大了，我们应该搬到CBD中心去办公才是。",
                descEn="After operating for so many years, the company's reputation is getting bigger and bigger so we should move to the CBD center to work.",
                extra=1872
            }
        };

        foreach (var item in list)
        {
            // Add throws on a repeated id, so each id in the list must be unique.
            HintDict.Add(item.id, item);
        }
    }

    /// <summary>
    /// 月更新，主要检查是否有行业内更重要的新闻更新
    /// </summary>
    void MonthUpdate()
    {
        var time = Singleton<GameTimeLoop>.Instance.CurrentTimeInInt;

        Hint curHint = null;
        // Scans in IndustryHint order and stops at the first item due now, so at most one news
        // item shows per month event.
        foreach (var item in IndustryHint)
        {
            // Exact match only, so a month event that does not land on the stored value skips that
            // news item for good.
            if (HintDict[item].extra == time)
            {
                curHint = HintDict[item];
                break;
            }
        }

        if (curHint != null)
        {
            ShowIndustryNews(curHint);
        }
    }

    /// <summary>
    /// 行业动态的显示
    /// </summary>
    void ShowIndustryNews(Hint hint)
    {
        var descStr = hint.Desc;
        Singleton<DialogManager>.Instance.ShowNewsPanel(descStr);
    }

    /// <summary>
    /// 游戏到期，差异化的显示销售份额 
    /// </summary>
    public void ShowGameDestiling(string gameName, int saleCount, float gamePrice)
    {
        // The cast truncates toward zero: 2000 copies at 4.5 gives 9000, and any fractional part
        // of the total is dropped.
        int sales = (int)(saleCount * gamePrice);
        //"{0}游戏已经退出市场。它卖出了{1}份，销售额达{2}。"
        string content = HintDict[DelistingID].Desc;
        string colorName = Tools.Colored(ColorType.GameName, gameName);
        string countStr = Tools.Colored(ColorType.SaleCount, Tools.FormatComma(saleCount, 3));
        string moneyStr = Tools.Colored(ColorType.Money, Tools.FormatMoney(sales, 0, false));
        // Placeholders are filled in order: game name, copies sold, then revenue, matching the
        // delisting text.
        string str = string.Format(content, colorName, countStr, moneyStr);

        Singleton<DialogManager>.Instance.ShowNewsPanel(str);
    }

    /// <summary>
    /// 根据时间获取游戏销售额更新的最低档次
    /// </summary>
    int GetMinLevel()
    {
        int year = Singleton<GameTimeLoop>.Instance.CurrentTime.year;
        // Year bands: up to 10 gives 0, 11 to 20 gives 1, 21 to 30 gives 2, and any later year
        // gives 3.
        if (year <= 10)
        {
            return 0;
        }
        else if (year <= 20)
        {
            return 1;
        }
        else if (year <= 30)
        {
            return 2;
        }

        return 3;
    }

    /// <summary>
    /// 系列游戏累计销售额的提醒
    /// </summary>
    public int CheckSaleEvent(GameHistory history, PlayerData.SaleInfo info)
    {
        // Milestone thresholds indexed by step, with index 0 the lowest.
        int[] standardArry = { 50000, 100000, 500000, 1000000, 5000000 };
        //这个销售记录的档次是目前已经后退到了第几个记录档次与时间决定的最低档次相比之下的最大值
        int level = info.recordStep;
        //获取这个时代可以开始的最低档次
        int minLevel = GetMinLevel();

        int nextLevel = 0;
        //如果是老游戏，开始的最低档次 >= 当前档次 说明之前没有触发过消息
        //如果是新游戏，开始的最低档次 = 当前档次 说明之前触发过消息
        if (minLevel > level)
        {
            // Raises the step to the era minimum. In year 15 a series still at step 0 is checked
            // against index 1 (100000), so the 50000 milestone is never announced.
            nextLevel = minLevel;
        }
        else
        {
            nextLevel = level;
        }

        // Steps of 5 and above lie past the array, so no milestone is checked and the step comes
        // back unchanged.
        if (standardArry.Length > nextLevel)
        {
            int max = standardArry[nextLevel];
            // One milestone per call. With saleCount 600000 at step 1, this announces 100000 and
            // returns 2, and 500000 waits for a later call.
            if (info.saleCount >= max)
            {
                ShowSaleEvent(history, max);

                //保险的方法是以当前销售额去过滤那个档次
                //避免改写时间了以后出现跳过的情况
                return nextLevel+1;
            }
        }

        // Returns the step unchanged, or raised to the era minimum, when the threshold is not yet
        // met.
        return nextLevel;
    }

    /// <summary>
    /// 显示系列游戏的销售额达到了新的档位
    /// </summary>
    void ShowSaleEvent(GameHistory history, int saleMark)
    {

        string descStr = HintDict[SaleEventID].Desc;
        string nameStr = string.Empty;
        // Labels use integer division: 50000 becomes "50K", 500000 becomes "500K", 1000000 becomes
        // "1M" and 5000000 becomes "5M".
        if (saleMark < 1000000)
        {
            nameStr = string.Format("{0}K", saleMark / 1000);
        }
        else
        {
            nameStr = string.Format("{0}M", saleMark / 1000000);
        }

        // Placeholders are filled with the series name, the milestone label, then the player's
        // company name.
        var str = string.Format(descStr,
            Tools.Colored(ColorType.GameName, history.name),
            Tools.Colored(ColorType.Money, nameStr),
            Tools.Colored(ColorType.CompName, Singleton<PlayerData>.Instance.CurrentData.companyName));
        Singleton<DialogManager>.Instance.ShowNewsPanel(str);
    }

    /// <summary>
    /// 初次发售
    /// </summary>
    public void ShowFirstRelease(string gameName)
    {
        string descStr = HintDict[FirstRelease].Desc;
        // The first placeholder gets the company name and the second the game name, matching the
        // first-release text.
        string str = string.Format(descStr, Tools.Colored(ColorType.CompName, Singleton<PlayerData>.Instance.CurrentData.companyName), Tools.Colored(ColorType.GameName, gameName));
        Singleton<DialogManager>.Instance.ShowHint(str, true);
    }

    /// <summary>
    /// 游戏发售后的提示
    /// </summary>
    public void ShowGameRelease(string gameName)
    {
        string descStr = HintDict[GameRelease].Desc;
        string str = string.Format(descStr, Tools.Colored(ColorType.GameName, gameName));
        Singleton<DialogManager>.Instance.ShowHint(str, true);
    }

    #region 底部功能的扩写
    /// <summary>
    /// 初始化底部的扩展
    /// </summary>
    void InitBottomConfig()
    {
        // Resets the office tier and the promotion flag. The per-tick handler then rewrites them
        // from the current time.
        workUnlockStop = 0;
        isPromotionActive = false;
        Singleton<GameTimeLoop>.Instance.onTimeUpdate.AddListener(CheckButtonUpdate);


    }

    /// <summary>
    /// 检查底部功能的系统到达
    /// </summary>
    void CheckButtonUpdate(GameTimeLoop.FormatTime time)
    {
        int curTime = time.mTime;
        int releaseCount = Singleton<HistoryManager>.Instance.GetReleaseGameCount();

        // Recomputed on every tick rather than latched, so each flag shows only whether curTime
        // has reached its threshold.
        isPromotionActive = curTime >= PromotionOpenTime;
        isTranningActive = curTime >= TrainningOpenTime;
        isGameScopActive = curTime >= GameScopeOpenTime;
        isStarRankActive = curTime >= StarRankOpenTime;


        int level = 0;
        // Level ends as the count of office hints whose due time has passed. At curTime 1000,
        // hints 10 (432) and 11 (912) qualify, so level is 2.
        for (int i = 0; i < WorkPlaceHint.Length; i++)
        {
            int id = WorkPlaceHint[i];
            if (curTime >= HintDict[id].extra)
            {
                level = i + 1;
                if (curTime == HintDict[id].extra)
                {
                    Debug.Log(string.Format("Level is:{0},Cur Office is:{1}", level, Singleton<PlayerData>.Instance.CurrentData.workPlaceID));
                }
                // Offers a move only on the exact due tick, and only when the new tier is at least
                // the current office id. At curTime 912 the tier is 2, so players with workPlaceID
                // 1 or 2 see hint 11.
                if (curTime == HintDict[id].extra && level >= Singleton<PlayerData>.Instance.CurrentData.workPlaceID)
                {
                    ShowWorkPlaceChange(id);
                }
            }
        }
        workUnlockStop = level;

        // These one-off announcements fire only on their exact tick. The else-if chain checks
        // training, then rank, then scope, and shows at most one per tick.
        if (curTime == TrainningOpenTime)
        {
            ShowTrainningUnlock();
        }
        else if (curTime == StarRankOpenTime)
        {
            ShowRankUnlock();
        }
        else if (curTime == GameScopeOpenTime)
        {
            ShowUnlockTech(GameSkillManager.Instance.GetSkillName(GameSKillType.Scope), GameSKillType.Scope);
        }
    }

    /// <summary>
    /// 获取写字楼的解锁时间
    /// </summary>
    public int GetPlaceUnlockYear(int id)
    {
        Debug.Log("GetPlaceUnlockYear:"+id);
        // Maps an office id to a hint by subtracting 2: id 2 reads hint 10 and id 5 reads hint 13.
        // Ids beyond that return 0.
        if (id-2 >= WorkPlaceHint.Length)
        {
            return 0;
        }

        var placeId = WorkPlaceHint[id-2];
        if (HintDict.ContainsKey(placeId))
        {
            return HintDict[placeId].Time;
        }
        return 0;
    }

    /// <summary>
    /// 检查新的技术研究功能开放
    /// </summary>
    public void CheckUnlockScience()
    {
        string unlockStr = string.Empty;
        int releaseCount = Singleton<HistoryManager>.Instance.GetReleaseGameCount();
        GameSKillType skillType = GameSKillType.Theme;
        // Takes the first index whose threshold equals the release count exactly, and casts that
        // index to the skill type. With 4 releases index 2 matches. With 0 releases index 5
        // matches before index 8.
        for (int i = 0; i < UnlockResearchCount.Length; i++)
        {

            if (UnlockResearchCount[i] == releaseCount)
            {
                skillType = (GameSKillType)i;
                // If several skill entries share the type, the name of the last one wins.
                foreach (var data in GameSkillManager.Instance.GetSkillDataList())
                {
                    if (data.type == skillType)
                    {
                        unlockStr = data.name;
                    }
                }
                break;
            }
        }

        // Shows nothing when no threshold equals the count, or when no skill data has that type.
        if (!string.IsNullOrEmpty(unlockStr))
        {
            ShowUnlockTech(unlockStr, skillType);
        }
    }

    /// <summary>
    /// 展示新技术的解锁
    /// </summary>
    void ShowUnlockTech(string content, GameSKillType selectType)
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        string title = isChinese ? "新的技术研究开放:\n{0}" : "New technology research is open:\n{0}";
        // The skill name fills the placeholder in the localized heading.
        content = string.Format(title, content);
        string confirmStr = isChinese ? "继续" : "Continue";
        // After the player confirms, the callback opens the research panel preset to the unlocked
        // type.
        Singleton<DialogManager>.Instance.ShowHint(content, confirmStr, () =>
        {
            Singleton<DialogManager>.Instance.ShowResearch(selectType);
        });
    }

    /// <summary>
    /// 训练功能的提示
    /// </summary>
    void ShowTrainningUnlock()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        string content = isChinese ? "现在你可以对你的员工进行培训来提升他们的综合能力。\n员工的综合能力值会影响研制游戏的销售收益。\n员工的编程能力值会影响研制游戏的速度。\n员工的产品、美术设计能力值会影响研制游戏的缺陷和BUG数量。" : "Now you can train your staff to improve their overall ability.\nThe overall ability value of the employee will affect the sales revenue of the game.\nThe value of the programmer's programming ability will affect the speed of developing games.\nThe value of the employee's product and art design ability will affect the defects of the game and the number of bugs.";
        string confirmStr = isChinese ? "继续" : "Continue";
        // After the player confirms, the callback opens the training panel.
        Singleton<DialogManager>.Instance.ShowHint(content, confirmStr, () =>
        {
            Singleton<DialogManager>.Instance.ShowTrainning();
        });
    }

    /// <summary>
    /// 榜单系统开放了
    /// </summary>
    public void ShowRankUnlock()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        string content = isChinese ? "明星工作室已经开放，\n你可以通过排名来了解业界知名的游戏公司，\n努力研制评价更好、销量更棒的游戏来提升公司知名度。" : "The star studio is already open.\nYou can learn about the well-known game companies in the industry through ranks.\nYou need to work hard to develop better-rated and better-selling games to increase your company's visibility.";
        string confirmStr = isChinese ? "继续" : "Continue";

        // After the player confirms, the callback opens the rank panel.
        Singleton<DialogManager>.Instance.ShowHint(content, confirmStr, () =>
        {
            Singleton<DialogManager>.Instance.ShowRank();
        });
    }

    /// <summary>
    /// 公司地址发生改变了
    /// </summary>
    void ShowWorkPlaceChange(int index)
    {
        var desc = HintDict[index].Desc;
        string title = Singleton<ConfigSaveFile>.Instance.IsChinese ? "写字楼租赁" : "Office Lease";
        // Passes an empty confirm label plus the localized title, and the callback opens the
        // office selection panel.
        Singleton<DialogManager>.Instance.ShowHint(desc, string.Empty, () =>
        {
            Singleton<DialogManager>.Instance.ShowWorkPlace();
        }, title);
    }

    void ShowNewTechActive(int id)
    {
        var str = string.Empty;
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        switch (id)
        {
            case 1:
                // The English text is empty in both cases, and any id other than 1 or 2 leaves str
                // empty.
                str = isChinese ? "新的技术研究开放：\n主题研究" : string.Empty;
                break;
            case 2:
                str = isChinese ? "新的研究技术开放：\n游戏引擎\n游戏剧情\n游戏设计\n游戏动画\n游戏声效\n游戏AI" : string.Empty;
                break;
        }

        Singleton<DialogManager>.Instance.ShowHint(str, false);
    }

    /// <summary>
    /// 检查当前的技术是否开放
    /// </summary>
    public bool CheckResearchTypeIsUnlock(int id)
    {
        var result = false;
        switch (id)
        {
            // Id 0 is always open, ids 1 and 2 follow the release-count thresholds, and id 3
            // follows the clock-based scope flag. Any other id yields false.
            case 0:
                result = true;
                break;
            case 1:        //类型研究
                result = CheckResearchTypeIsUnlock(GameSKillType.Genre);
                break;
            case 2:        //游戏引擎
                result = CheckResearchTypeIsUnlock(GameSKillType.Engine);
                break;
            case 3:        //游戏研究
                result = isGameScopActive;
                break;
        }

        // Debug mode overrides the computed result and returns before the log line.
        if (ConstantData.IS_DEBUG_MODE) return true;


        Debug.Log(string.Format("The check id is:{0},and result is:{1}", id, result));
        return result;
    }

    /// <summary>
    /// 检查当前的技术研究是否开放
    /// </summary>
    public bool CheckResearchTypeIsUnlock(GameSKillType type)
    {
        if (ConstantData.IS_DEBUG_MODE) return true;
        int releaseCount = Singleton<HistoryManager>.Instance.GetReleaseGameCount();
        // The enum value indexes UnlockResearchCount. A type with threshold 0 is open from the
        // start, while one with 22 needs 22 released games.
        return releaseCount >= UnlockResearchCount[(int)type];
    }
    #endregion


    #region 解锁功能
    /// <summary>
    /// 各种界面的解锁情况
    /// </summary>
    void InitUlockFeature()
    {
        // Entries are keyed by id. Several unlock times equal the office hint due times (432, 912,
        // 1392, 1872) and the clock thresholds in CheckButtonUpdate (672, 1536, 1632).
        var list = new List<UnlockFeature>
        {
            new UnlockFeature {
                id=0,
                unlockIime=192,
                name="解锁科技投注站",
                nameEn=string.Empty
            },
            new UnlockFeature {
                id=1,
                unlockIime=432,
                name="解锁办公室和市场招聘",
                nameEn=string.Empty
            },
            new UnlockFeature {
                id=2,
                unlockIime=672,
                name="解锁市场营销",
                nameEn=string.Empty
            },
            new UnlockFeature {
                id=3,
                unlockIime=912,
                name="高档写字楼",
                extraNum=3
            },
            new UnlockFeature {
                id=4,
                unlockIime=1392,
                name="中心区写字楼",
                extraNum=4
            },
            new UnlockFeature {
                id=5,
                unlockIime=1536,
                name="解锁明星工作室",
                nameEn=string.Empty
            },
            new UnlockFeature {
                id=6,
                unlockIime=1632,
                name="解锁培训",
                nameEn=string.Empty
            },
            new UnlockFeature {
                id=7,
                unlockIime=1872,
                name="CBD写字楼",
                extraNum=5
            }
        };

        foreach (var item in list)
        {
            unlockDict.Add(item.id, item);
        }
    }

    /// <summary>
    /// 获取下一个开放内容
    /// </summary>
    public UnlockFeature GetNextUnlock()
    {
        UnlockFeature result = null;
        foreach (var item in unlockDict)
        {
            // Returns the first entry in enumeration order that is not yet unlocked, or null once
            // every entry is unlocked.
            if (!item.Value.isUnlock)
            {
                result = item.Value;
                break;
            }
        }
        return result;
    }

    #endregion
}
