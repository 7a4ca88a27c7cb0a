/*
 * Holds a fixed table of nineteen news events, each with an id, a platform id, a signed factor and
 * a Chinese and an English text, built once when the single shared instance is first requested.
 * ReadConfig fills newsDict keyed by id, RandomANews draws one id at random from the events whose
 * platform is 0 or is reported unlocked by GamePlatformManager, and GetBreakingNewsInfo turns that
 * id back into its event. Callers therefore go through Instance, draw an id, then look the event
 * up by that id.
 */
using System.Collections.Generic;
using UnityEngine;
public class BreakingNewsManager
{
    /// <summary>
    /// Stays null until the first read of Instance, so the table costs nothing until news is first
    /// needed.
    /// </summary>
    private static BreakingNewsManager instance;
    /// <summary>
    /// Private so the only way to get an instance is through Instance, which keeps ReadConfig to a
    /// single run per program.
    /// </summary>
    private BreakingNewsManager()
    {
        ReadConfig();
    }
    public static BreakingNewsManager Instance
    {
        get
        {
            // Lazy creation: the first caller builds the object and runs ReadConfig, and every
            // later caller gets that same object and table.
            if(instance == null)
            {
                instance = new BreakingNewsManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Only ReadConfig assigns this, but the dictionary itself is shared, so anything a caller adds
    /// or removes changes what RandomANews can draw.
    /// </summary>
    public Dictionary<int,BreakingNews> newsDict
    {
        get;
        private set;
    }
    /// <summary>
    /// Replaces newsDict with a new dictionary each time, so running it again rebuilds the table
    /// from scratch.
    /// </summary>
    private void ReadConfig()
    {
        newsDict = new Dictionary<int, BreakingNews>();
        // Platform 0 has three entries and platforms 1 to 8 have two each; the factors used are
        // -0.3, -0.2, -0.1 and 0.3.
        List<BreakingNews> news = new List<BreakingNews>
        {
            new BreakingNews
            {
                // Ids must be unique across the list, because the loop below uses Add, which
                // throws on a repeated key.
                id = 1,
                platformID = 0,
                factor = -0.1f,
                hint = "据新闻报道，政府已经要求游戏公司实名制来应对青少年游戏成瘾问题。",
                hintEn = "According to news reports, the government has asked the game company to use real-name system to deal with the problem of youth game addiction."
            },
            new BreakingNews
            {
                id = 2,
                platformID = 0,
                factor = -0.2f,
                hint = "全球著名安全中心KS监测到近期将会有大规模的蠕虫病毒在游戏主机中爆发。",
                hintEn = "The world-renowned security center KS has detected that a large-scale worm will explode in the game console in the near future."
            },
            new BreakingNews
            {
                id = 3,
                platformID = 0,
                factor = -0.3f,
                hint = "受全球经济危机影响，目前游戏市场将会进入一个发展低谷期。",
                hintEn = "Affected by the global economic crisis,current game market will enter a period of development downturn."
            },
            new BreakingNews
            {
                id = 4,
                platformID = 1,
                factor = -0.2f,
                hint = "MS Game公司近期发现了一个系统漏洞，该漏洞\n将导致主机使用过程中蓝屏。",
                hintEn = "MS Game recently discovered a system vulnerability that would cause a blue screen during console running."
            },
            new BreakingNews
            {
                id = 5,
                platformID = 1,
                factor = 0.3f,
                hint = "据可靠消息，MS Game公司将推出最新版本,更新\n后将会在游戏流畅性上获得大幅度提升。",
                hintEn = "According to reliable news, MS Game will launch the latest version which will greatly improve the game fluency."
            },
            new BreakingNews
            {
                id = 6,
                platformID = 2,
                factor = -0.2f,
                hint = "Pixel公司近期发现了一个系统漏洞，该漏洞将导致主机易受到黑客攻击。",
                hintEn = "Pixel recently discovered a system vulnerability that would make console be attacked by hackers."
            },
            new BreakingNews
            {
                id = 7,
                platformID = 2,
                factor = 0.3f,
                hint = "据可靠消息，Pixel公司将推送 plus补丁,更新后将\n会极大地提升游戏主机的安全性和性能。",
                hintEn = "According to reliable sources, Pixel will push the plus patch which will greatly improve the security and performance of the game console."
            },
            new BreakingNews
            {
                id = 8,
                platformID = 3,
                factor = -0.2f,
                hint = "Apphone公司近期发现了一个系统漏洞，该漏洞将导致主机使用过程中蓝屏。",
                hintEn = "Apphone recently discovered a system vulnerability that would cause a blue screen during console running."
            },
            new BreakingNews
            {
                id = 9,
                platformID = 3,
                factor = 0.3f,
                hint = "据可靠消息，Apphone公司将推出最新版本,更新后将会在游戏流畅性上获得大幅度提升。",
                hintEn = "According to reliable news, Apphone will launch the latest version which will greatly improve the game fluency."
            },
            new BreakingNews
            {
                id = 10,
                platformID = 4,
                factor = -0.2f,
                hint = "Valva公司近期发现了一个系统漏洞，该漏洞将导致主机易受到黑客攻击。",
                hintEn = "Valva recently discovered a system vulnerability that would make console be attacked by hackers."
            },
            new BreakingNews
            {
                id = 11,
                platformID = 4,
                factor = 0.3f,
                hint = "据可靠消息，Pixel公司将推送Valva补丁,更新后将会极大地提升游戏主机的安全性和性能。",
                hintEn = "According to reliable sources, Pixel will push the Valva patch which will greatly improve the security and performance of the game console."
            },
            new BreakingNews
            {
                id = 12,
                platformID = 5,
                factor = -0.2f,
                hint = "Nintd公司近期发现了一个系统漏洞，该漏洞将导致主机使用过程中蓝屏。",
                hintEn = "Nintd recently discovered a system vulnerability that would cause a blue screen during console running."
            },
            new BreakingNews
            {
                id = 13,
                platformID = 5,
                factor = 0.3f,
                hint = "据可靠消息，Nintd公司将推出最新版本,更新后将会在游戏流畅性上获得大幅度提升。",
                hintEn = "According to reliable sources, Nintd will launch the latest version which will greatly improve the game fluency."
            },
            new BreakingNews
            {
                id = 14,
                platformID = 6,
                factor = -0.2f,
                hint = "MX Game公司近期发现了一个系统漏洞，该漏洞\n将导致主机易受到黑客攻击。",
                hintEn = "MX Game recently discovered a system vulnerability that would make console be attacked by hackers."
            },
            new BreakingNews
            {
                id = 15,
                platformID = 6,
                factor = 0.3f,
                hint = "据可靠消息，MX Game公司将推送Valva补丁,更\n新后将会极大地提升游戏主机的安全性和性能。",
                hintEn = "According to reliable sources, MX Game will push the Valva patch which will greatly improve the security and performance of the game console."
            },
            new BreakingNews
            {
                id = 16,
                platformID = 7,
                factor = -0.2f,
                hint = "VR Star公司近期发现了一个系统漏洞，该漏洞将\n导致主机使用过程中蓝屏。",
                hintEn = "VR Star recently discovered a system vulnerability that would cause a blue screen during console running."
            },
            new BreakingNews
            {
                id = 17,
                platformID = 7,
                factor = 0.3f,
                hint = "据可靠消息，VR Star公司将推出最新版本,更新后\n将会在游戏流畅性上获得大幅度提升。",
                hintEn = "According to reliable sources, VR Star will launch the latest version which will greatly improve the game fluency."
            },
            new BreakingNews
            {
                id = 18,
                platformID = 8,
                factor = -0.2f,
                hint = "SuperGame公司近期发现了一个系统漏洞，该漏洞将导致主机易受到黑客攻击。",
                hintEn = "SuperGame recently discovered a system vulnerability that would make console be attacked by hackers."
            },
            new BreakingNews
            {
                id = 19,
                platformID = 8,
                factor = 0.3f,
                hint = "据可靠消息，SuperGame公司将推送Valva补丁,更新后将会极大地提升游戏主机的安全性和性能。",
                hintEn = "According to reliable sources, SuperGame will push the Valva patch which will greatly improve the security and performance of the game console."
            }
        };
        // Adds in list order, so a duplicate id makes construction, and with it the first Instance
        // call, throw.
        foreach(BreakingNews m in news)
        {
            newsDict.Add(m.id, m);
        }
    }

    /// <summary>
    /// Returns an id rather than the event itself, so the caller passes it to GetBreakingNewsInfo
    /// to get the texts and factor.
    /// </summary>
    public int RandomANews()
    {
        // Collects the ids that may be drawn this time; it is rebuilt on every call, so newly
        // unlocked platforms count at once.
        List<int> ids = new List<int>();
        foreach(var item in newsDict)
        {
            // Platform 0 events skip the unlock check, so ids 1 to 3 always qualify, the list is
            // never empty and the index below is always valid.
            if(item.Value.platformID == 0 || Singleton<GamePlatformManager>.Instance.IsPlatformUnlock(item.Value.platformID))
            {
                ids.Add(item.Value.id);
            }
        }
        // Unity's integer Random.Range leaves out the upper bound, so the index runs from 0 to
        // Count-1; with only platforms 1 and 2 unlocked, ids 1 to 7 qualify and each has a one in
        // seven chance.
        int randomNum = Random.Range(0, ids.Count);
        return ids[randomNum];
    }

    public BreakingNews GetBreakingNewsInfo(int id)
    {
        // Gives null for an unknown id, such as 0 or 20, so callers must check the result before
        // using it.
        if(newsDict.ContainsKey(id))
        {
            return newsDict[id];
        }
        return null;
    }
}
