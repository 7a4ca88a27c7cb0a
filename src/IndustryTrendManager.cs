/*
 * Rolls the game's market events once per game month and serves their effect factors.
 * OnMonthUpdate picks at most one new event type, then runs the breaking news, industry trend and
 * popular genre checks in that order. Each check first advances its own active event in PlayerData
 * and returns, so a new one of that kind starts only when none is running. Active events and their
 * timers live in PlayerData, and this class reads them back to return factors, names and news
 * text. The four industry trends are built in code at Start.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class IndustryTrend
{
    public int id;
    //个人品牌影响事件
    public bool isPersonal;
    public float factor;
    public string desc;
    public string descEn;

    public string Desc
    {
        get { return Singleton<ConfigSaveFile>.Instance.IsChinese ? desc : descEn; }
    }
}

public class IndustryTrendManager : Singleton<IndustryTrendManager>
{
    [SerializeField]
    private int PopularStartYear = 22;
    [SerializeField]
    private int IndustryTrendStartYear = 20;
    [SerializeField]
    private float PopularFactor = 0.3f;

    private int mSelectMonth = 0;
    private Dictionary<int, IndustryTrend> inTrendDict = new Dictionary<int, IndustryTrend>();

    void Start()
    {
        gameObject.name = "IndustryTrendManager";
        GameTimeLoop.Instance.onMonthUpdate.AddListener(OnMonthUpdate);
        ReadInTrendConfig();
    }

    void OnMonthUpdate()
    {
        var timeFormat = GameTimeLoop.Instance.CurrentTime;
        //确定事件类型：0：无事件，1：突发新闻，2：行业事件			
        int eventType = GetEventType();
        CheckBreakNews(timeFormat.year, eventType == 1);
        CheckIndustryTrend(timeFormat, eventType == 2);
        CheckPopular(timeFormat);
    }

    int GetEventType()
    {
        // No new news or industry event is rolled while either kind is active.
        if (Singleton<PlayerData>.Instance.CurrentIndustryTrend != 0 ||
            Singleton<PlayerData>.Instance.CurrentTrendID != 0)
        {
            return 0;
        }
        // Random.Range with ints excludes 100, so seed is 0–99. Seeds 0–30 give breaking news
        // (31%), 31–60 give an industry event (30%), and the rest give nothing.
        int seed = Random.Range(0, 100);
        if (seed <= 30)
            return 1;
        if (seed <= 60)
            return 2;
        return 0;
    }


    #region 突发新闻
    void CheckBreakNews(int year, bool chosed = false)
    {
        if (Singleton<PlayerData>.Instance.CurrentTrendID != 0)
        {
            Singleton<PlayerData>.Instance.UpdateTrend();
            return;
        }

        // Breaking news begins only from year 2 and lasts 12 months.
        if (year >= 2 && chosed)
        {
            int id = 0;
            int limitMonth = 12;
            id = BreakingNewsManager.Instance.RandomANews();
            Singleton<PlayerData>.Instance.StartTrend(id, limitMonth);
            ShowTrendNews(id);
        }
    }

    //游戏机平台
    public float GetCurrentFactor(int platformID)
    {
        int id = Singleton<PlayerData>.Instance.CurrentTrendID;
        if (id == 0)
        {
            return 0;
        }
        BreakingNews news = BreakingNewsManager.Instance.newsDict[id];
        // A news platformID of 0 applies the factor to every platform. newsDict is indexed
        // directly, so an active id must exist in it.
        if (news.platformID == platformID || news.platformID == 0)
        {
            return news.factor;
        }
        return 0;
    }

    void ShowTrendNews(int trendID)
    {
        var strContent = string.Empty;
        // An unknown id shows the panel with empty text.
        if (BreakingNewsManager.Instance.newsDict.ContainsKey(trendID))
        {
            strContent = BreakingNewsManager.Instance.newsDict[trendID].Hint;
        }

        Singleton<DialogManager>.Instance.ShowNewsPanel(strContent);
    }

    #endregion

    #region 流行
    void CheckPopular(GameTimeLoop.FormatTime time)
    {
        var year = time.year;
        if (Singleton<PlayerData>.Instance.CurrentPopular != 0)
        {
            Singleton<PlayerData>.Instance.UpdatePopular();
            return;
        }

        // This is checked only in month 2 from PopularStartYear on, and seeds 0–50 give 51 chances
        // in 100.
        if (year >= PopularStartYear && time.month == 2)
        {
            //每年2月流行游戏类型
            var seed = Random.Range(0, 100);
            if (seed <= 50)
            {
                var count = GameGenreManager.Instance.genreDict.Count;
                // The id is drawn from 1 to the genre count, so genre ids must run from 1 to count
                // without gaps.
                var selectid = Random.Range(1, count + 1);
                var selectGenre = GameGenreManager.Instance.genreDict[selectid];
                Singleton<PlayerData>.Instance.StartPopular(selectGenre.id, 12);
                ShowGenrePanel(selectGenre);
            }
        }
    }

    public string GetPopularName()
    {
        var strReuslt = string.Empty;
        if (Singleton<PlayerData>.Instance.CurrentPopular != 0)
        {
            var info = GameGenreManager.Instance.genreDict[Singleton<PlayerData>.Instance.CurrentPopular];
            strReuslt = info.Name;
        }

        return strReuslt;
    }

    /// <summary>
    /// Returns PopularFactor (0.3 by default) only for the genre that is currently popular, else 0.
    /// </summary>
    public float GetPopularFactor(int genreID)
    {
        if (Singleton<PlayerData>.Instance.CurrentPopular == genreID)
        {
            return PopularFactor;
        }

        return 0;
    }

    void ShowGenrePanel(GameGenre info)
    {
        var strContent = string.Empty;
        var strFormat = Singleton<ConfigSaveFile>.Instance.IsChinese
            ? "据国际著名大数据公司Amazoe统计分析，当前市场的流行趋势为{0}类游戏。 "
            : "According to the statistical analysis of the internationally renowned big data company Amazoe, the current market trend is {0} games.";
        strContent = string.Format(strFormat, info.Name);
        Singleton<DialogManager>.Instance.ShowNewsPanel(strContent);
    }

	#endregion

	#region 行业事件
    void ReadInTrendConfig()
    {
        var listData = new List<IndustryTrend>()
        {
			new IndustryTrend() { id = 1, isPersonal = false,
				desc = ("据世界互联网大会研究统计，全球互联网大会用户有望在明年增长30%。"),
			    descEn = ("According to the statistics of the World Internet Conference, users of the Global Internet Conference are expected to grow by 30% next year."), factor = 0.3f},

			new IndustryTrend() { id = 2, isPersonal = false,
				desc = ("据Rande Corporation人员的最新分析，受全球经济危机影响，全球互联网、汽车等相关行业经济将在下一年持续走弱。"),
			    descEn = ("According to the latest analysis by Rande Corporation personnel, " +
						  "due to the global economic crisis, the global Internet, automotive and other related industries will continue decrease in the next year."), factor = -0.3f},

			new IndustryTrend() { id = 3, isPersonal = false,
				desc = ("据News新闻报道，有大批粉丝在{0}的门口声援新游戏{1}的即将发布。"),
			    descEn = ("According to News news, there are a large number of fans at the door of {0} to support the upcoming release of the new game {1}."), factor = 0.3f},

			new IndustryTrend() { id = 4, isPersonal = false,
				desc = ("据News新闻报道，有大批粉丝围堵在{0}的门口声讨游戏{1}的许多漏洞导致游戏体验感变差。"),
			    descEn = ("According to News News, there are a large number of fans blocking the {0}'s office because many vulnerabilities in the game {1} which makes the game experience worse."), factor = -0.3f},
        };

        foreach (var data in listData)
		{
			// Dictionary.Add throws on a repeated id, and CheckIndustryTrend draws ids from 1 to
			// Count, so ids must stay unique and contiguous from 1.
			inTrendDict.Add(data.id, data);
		}
	}

    void CheckIndustryTrend(GameTimeLoop.FormatTime time, bool choesed = false)
    {
        if (Singleton<PlayerData>.Instance.CurrentIndustryTrend != 0)
        {
            Singleton<PlayerData>.Instance.UpdateIndustryTrend(time.year);
            return;
        }


        // A new trend takes two chosen months. The first only fixes mSelectMonth at 1–5; the event
        // fires on a later chosen month whose month number matches, which then clears
        // mSelectMonth.
        if (time.year > IndustryTrendStartYear && choesed)
        {
            if (mSelectMonth == 0)
            {
                mSelectMonth = Random.Range(1, 6);
            }
            else if (time.month == mSelectMonth)
            {
                mSelectMonth = 0;
                //随机产生行业趋势事件

                var id = Random.Range(1, inTrendDict.Count + 1);
                var selectTrend = inTrendDict[id];
                // Personal trends get -1 as their limit; the others get the following year.
                int yearLimit = selectTrend.isPersonal ? -1 : time.year + 1;
                Singleton<PlayerData>.Instance.StartIndustyTrend(id, yearLimit);
                ShowIndustryTrendPanel(id);
            }
        }
    }

    public IndustryTrend GetIndustryTrend(int id)
    {
        if (inTrendDict.ContainsKey(id))
        {
            return inTrendDict[id];
        }

        return null;
    }

    //行业事件
    public float GetIndustryTrendFactor()
    {
        var id = Singleton<PlayerData>.Instance.CurrentIndustryTrend;
        // With no active trend the id is 0, which is not a key, so the factor is 0.
        if (inTrendDict.ContainsKey(id))
        {
            return inTrendDict[id].factor;
        }

        return 0;
    }

    void ShowIndustryTrendPanel(int trendID)
    {
    }



    #endregion


    /// <summary>
    /// PanelNews calls this with every text it shows, so ShowLastNews replays the most recent one.
    /// </summary>
    public void SetLastNews(string content)
    {
        Singleton<PlayerData>.Instance.LastNews = content;
    }

    /// <summary>
    /// 再上次新闻
    /// </summary>
    public void ShowLastNews()
    {
        var newsContent = Singleton<PlayerData>.Instance.LastNews;
        // Nothing is shown when no news has been stored yet.
        if (!string.IsNullOrEmpty(newsContent))
        {
            Singleton<DialogManager>.Instance.ShowNewsPanel(newsContent);
        }
    }

    /// <summary>
    /// 测试函数
    /// </summary>
    public void TestBreakNews()
    {
        // Opens one news panel for every entry in newsDict.
        var news = BreakingNewsManager.Instance.newsDict;
        foreach (var script in news)
        {
            ShowTrendNews(script.Key);
        }
    }
}
