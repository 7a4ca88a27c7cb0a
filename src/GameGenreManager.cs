/*
 * Holds the 20 game genres a studio can build for, created once when Instance is first read and kept
 * in a dictionary keyed by id 1 to 20. The first four genres cost nothing and are always offered; the
 * others are priced like the themes (costMoney 10000, costSC 10) and unlock once researched. Each
 * genre carries its theme fit table: the listed themes rank S to C, and every other theme ends up in
 * dRank, so each of the 68 themes has a rank for every genre.
 */
using System.Collections.Generic;

/// <summary>
/// A plain C# class rather than a MonoBehaviour. Its constructor is private, so Instance is the
/// only way to reach the genre table, and the table is built only once.
/// </summary>
public class GameGenreManager
{
    /// <summary>
    /// Backing field for Instance; it stays null until Instance is first read.
    /// </summary>
    static GameGenreManager instance;
    public static GameGenreManager Instance
    {
        get
        {
            // The first read builds the whole table, including the theme scan in the constructor,
            // so the first caller pays that cost. Every later read returns the same object.
            if (instance == null)
                instance = new GameGenreManager();
            return instance;
        }
    }

    /// <summary>
    /// Keys are genre ids from 1 to 20 with no gaps; IndustryTrendManager draws a popular genre by id.
    /// </summary>
    public Dictionary<int, GameGenre> genreDict { get; private set; }

    /// <summary>
    /// Free genres carry costTime -1 and the priced ones carry 1. All 20 genres have plusTime 0 and
    /// additionFactor 0. The constructor reads GameThemeManager.Instance while filling the D lists,
    /// so theme data must be readable by the time this first runs.
    /// </summary>
    GameGenreManager()
    {
        // The private setter means only this class can replace the dictionary, but code that holds
        // it can still add or remove entries.
        genreDict = new Dictionary<int, GameGenre>();
        // 1到4为初始类型，免费
        var list = new List<GameGenre>
        {
            new GameGenre { id = 1, name = "动作", nameEN = "Action", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 3, 27, 66, 60 }, aRank = new List<int> { 8, 20, 24, 59, 64, 67, 65 },
                    bRank = new List<int> { 10, 26, 32, 34, 56, 57, 62, 21, 33 }, cRank = new List<int> { 11, 44, 53, 4, 30, 2, 49, 61 }, dRank = new List<int>() } },
            new GameGenre { id = 2, name = "冒险", nameEN = "Adventure", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 2, 32, 37, 58 }, aRank = new List<int> { 21, 42, 53, 56, 62, 64, 67 },
                    bRank = new List<int> { 3, 26, 33, 60, 11, 44, 49, 27 }, cRank = new List<int> { 4, 12, 34, 59, 61, 63, 65, 57 }, dRank = new List<int>() } },
            new GameGenre { id = 3, name = "益智", nameEN = "Puzzle", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 1, 46, 7, 47 }, aRank = new List<int> { 9, 5, 52, 40, 37 },
                    bRank = new List<int> { 6, 4, 61, 49, 44, 25 }, cRank = new List<int> { 2, 11, 39, 51, 12, 53, 62, 43 }, dRank = new List<int>() } },
            new GameGenre { id = 4, name = "休闲", nameEN = "Casual", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 4, 7, 61, 43 }, aRank = new List<int> { 40, 49, 44, 55, 50, 5 },
                    bRank = new List<int> { 1, 11, 15, 35, 23, 39, 17 }, cRank = new List<int> { 2, 3, 6, 9, 16, 22, 29, 46 }, dRank = new List<int>() } },
            new GameGenre { id = 5, name = "角色扮演", nameEN = "RPG", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 32, 64, 67, 26, 27 }, aRank = new List<int> { 10, 3, 63, 62, 58, 66, 48 },
                    bRank = new List<int> { 12, 21, 53, 56, 57, 60, 34, 42 }, cRank = new List<int> { 11, 44, 24, 37, 33, 65, 15, 18 }, dRank = new List<int>() } },
            new GameGenre { id = 6, name = "策略", nameEN = "Strategy", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 10, 57, 24, 63, 65 }, aRank = new List<int> { 12, 26, 47, 1, 62 },
                    bRank = new List<int> { 53, 34, 60, 45, 42, 41, 32 }, cRank = new List<int> { 9, 64, 67, 3, 27, 58, 56 }, dRank = new List<int>() } },
            new GameGenre { id = 7, name = "模拟", nameEN = "Simulation", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 45, 51, 35, 28, 68 }, aRank = new List<int> { 50, 41, 25, 17, 31, 16 },
                    bRank = new List<int> { 15, 42, 58, 49, 43, 14, 13 }, cRank = new List<int> { 24, 53, 12, 63, 19, 22, 39 }, dRank = new List<int>() } },
            new GameGenre { id = 8, name = "射击", nameEN = "Shooter", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 24, 65, 60, 53 }, aRank = new List<int> { 34, 59, 33, 21, 56 },
                    bRank = new List<int> { 2, 62, 64, 58, 61, 3 }, cRank = new List<int> { 32, 44, 11, 26, 4, 42, 67 }, dRank = new List<int>() } },
            new GameGenre { id = 9, name = "竞速", nameEN = "Racing", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 14, 13, 31 }, aRank = new List<int> { 19, 22, 53, 42 },
                    bRank = new List<int> { 34, 44, 61, 49, 59, 2 }, cRank = new List<int> { 4, 11, 16, 17, 56, 58, 24 }, dRank = new List<int>() } },
            new GameGenre { id = 10, name = "体育", nameEN = "Sports", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 36, 54, 38, 29 }, aRank = new List<int> { 22, 19, 17, 30, 20 },
                    bRank = new List<int> { 31, 14, 13, 16, 55, 66 }, cRank = new List<int> { 4, 27, 8, 33, 44, 50, 49 }, dRank = new List<int>() } },
            new GameGenre { id = 11, name = "音乐", nameEN = "Music", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 23, 55, 16 }, aRank = new List<int> { 48, 2, 17, 18 },
                    bRank = new List<int> { 44, 11, 4, 15, 43, 61 }, cRank = new List<int> { 50, 49, 7, 40, 67, 53, 62 }, dRank = new List<int>() } },
            new GameGenre { id = 12, name = "养成", nameEN = "Nurturing", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 48, 49, 16, 15 }, aRank = new List<int> { 43, 50, 18, 64, 61, 17 },
                    bRank = new List<int> { 28, 44, 11, 55, 23, 34, 31 }, cRank = new List<int> { 35, 25, 32, 3, 27, 58, 4 }, dRank = new List<int>() } },
            new GameGenre { id = 13, name = "卡牌", nameEN = "Card", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 39, 6, 10 }, aRank = new List<int> { 64, 67, 32, 48, 41 },
                    bRank = new List<int> { 57, 63, 11, 44, 5, 26, 62 }, cRank = new List<int> { 1, 9, 12, 27, 3, 16, 65 }, dRank = new List<int>() } },
            new GameGenre { id = 14, name = "棋类", nameEN = "Board", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 1, 47, 9, 6 }, aRank = new List<int> { 40, 5, 10, 41 },
                    bRank = new List<int> { 39, 57, 12, 52, 24, 7 }, cRank = new List<int> { 4, 11, 44, 63, 65, 26, 46 }, dRank = new List<int>() } },
            new GameGenre { id = 15, name = "文字冒险", nameEN = "Visual novel", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 37, 18, 15, 21 }, aRank = new List<int> { 48, 2, 25, 59, 12 },
                    bRank = new List<int> { 11, 50, 16, 67, 62, 32, 5 }, cRank = new List<int> { 3, 27, 57, 10, 60, 56, 4 }, dRank = new List<int>() } },
            new GameGenre { id = 16, name = "塔防", nameEN = "Tower defense", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 60, 26, 64 }, aRank = new List<int> { 24, 57, 10, 63, 53, 34 },
                    bRank = new List<int> { 32, 67, 65, 62, 49, 61, 56 }, cRank = new List<int> { 3, 44, 11, 4, 58, 21, 45 }, dRank = new List<int>() } },
            new GameGenre { id = 17, name = "即时战略", nameEN = "RTS", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 65, 24, 63, 53 }, aRank = new List<int> { 57, 10, 26, 34, 62 },
                    bRank = new List<int> { 12, 32, 60, 67, 58, 42, 64 }, cRank = new List<int> { 45, 56, 3, 27, 59, 51, 33 }, dRank = new List<int>() } },
            new GameGenre { id = 18, name = "沙盒", nameEN = "Sandbox", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 56, 58, 51 }, aRank = new List<int> { 45, 60, 53, 33, 50 },
                    bRank = new List<int> { 32, 26, 34, 49, 42, 64, 59 }, cRank = new List<int> { 24, 62, 67, 21, 44, 11, 4 }, dRank = new List<int>() } },
            new GameGenre { id = 19, name = "经营", nameEN = "Tycoon", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 35, 28, 25, 68 }, aRank = new List<int> { 41, 45, 51, 39, 16 },
                    bRank = new List<int> { 50, 31, 42, 58, 63, 14, 54 }, cRank = new List<int> { 43, 17, 36, 49, 12, 55, 62 }, dRank = new List<int>() } },
            new GameGenre { id = 20, name = "大型多人在线", nameEN = "MMO", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f,
                rankTheme = new RankTheme { sRank = new List<int> { 32, 27, 67, 64 }, aRank = new List<int> { 10, 26, 66, 53, 63, 57 },
                    bRank = new List<int> { 3, 60, 56, 62, 65, 24, 48 }, cRank = new List<int> { 12, 58, 42, 34, 21, 33, 11 }, dRank = new List<int>() } },
        };
        // Each genre's D list is completed before the genre is added, so every entry in genreDict
        // already has a finished rank table.
        foreach (var item in list)
        {
            // 未列出的题材都是D级
            foreach (var themeID in GameThemeManager.Instance.themeDict.Keys)
            {
                // dRank starts empty in every entry, so the themes added here are its only
                // members. A theme counts as unlisted when this lookup returns 6. For example,
                // Racing (id 9) names 20 distinct themes in S to C, so if the theme table holds
                // ids 1 to 68, the other 48 land in its D list.
                if (item.rankTheme.GetThemeRank(themeID) == 6)
                    item.rankTheme.dRank.Add(themeID);
            }
            // Dictionary.Add throws on a repeated key, so the ids in the list above must stay
            // unique. As written, they run from 1 to 20 once each.
            genreDict.Add(item.id, item);
        }
    }

    /// <summary>
    /// Level 0, the default, offers only the four free genres; level 10 offers ids 1 to 10.
    /// </summary>
    public List<GameGenre> GetUnlockSkill(int level = 0)
    {
        // A new list is made on each call, so callers can change it without touching genreDict.
        var list = new List<GameGenre>();
        foreach (var item in genreDict)
        {
            // The level works as the highest id offered on top of the free genres. Level 7 gives
            // ids 1 to 7. Level 0 or any negative level gives only the four with costMoney 0.
            // Level 20 or more gives all 20.
            if (item.Value.id <= level || item.Value.costMoney == 0)
                list.Add(item.Value);
        }
        return list;
    }

    /// <summary>
    /// Genres, like themes, leave useMoney at 0; an unknown id also gives 0.
    /// </summary>
    public int GetDevelopCost(int id)
    {
        // ContainsKey guards the indexer, which would throw KeyNotFoundException for an id outside
        // 1 to 20.
        if (genreDict.ContainsKey(id))
            return genreDict[id].useMoney;
        return 0;
    }
}
