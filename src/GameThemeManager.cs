/*
 * Holds the 68 game themes a studio can build around, created once when Instance is first read and
 * kept in a dictionary keyed by id. The first four themes cost nothing and are always offered. The
 * other 64 each carry costMoney 10000 and costSC 10, and unlock once the level reaches their id.
 * GetUnlockSkill turns a level into the list of offered themes, and GetDevelopCost looks up a
 * theme's useMoney by id. Unlike the other option catalogues, themes leave plusTime and
 * additionFactor at zero and never set useMoney.
 */
using System.Collections.Generic;

public class GameThemeManager
{
    /// <summary>
    /// Stays null until the first read of Instance; after that every caller shares the one object
    /// and its dictionary.
    /// </summary>
    static GameThemeManager instance;
    public static GameThemeManager Instance
    {
        get
        {
            // The constructor runs only on the first read, so the 68 entries are built a single
            // time; later reads return the same object.
            if (instance == null)
                instance = new GameThemeManager();
            return instance;
        }
    }

    /// <summary>
    /// Keys are theme ids from 1 to 68 with no gaps. The setter is private, but the dictionary
    /// itself is handed out, so callers see and can change the same entries the lookups use.
    /// </summary>
    public Dictionary<int, GameTheme> themeDict { get; private set; }

    /// <summary>
    /// Private, so code outside the class reaches the themes only through Instance.
    /// </summary>
    GameThemeManager()
    {
        themeDict = new Dictionary<int, GameTheme>();
        // Entries are listed in id order. Ids 1 to 4 have costMoney 0 and costTime -1, and every
        // later entry has costMoney 10000, costSC 10 and costTime 1.
        var list = new List<GameTheme>
        {
            new GameTheme { id = 1,name = "象棋" , nameEN = "Chess", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 2,name = "电影" , nameEN = "Movie", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 3,name = "忍者" , nameEN = "Ninja", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 4,name = "搞笑" , nameEN = "Funny", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 5,name = "问答" , nameEN = "Q&A", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 6,name = "麻将" , nameEN = "Mahjong", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 7,name = "泡泡龙" , nameEN = "Bubble dragon", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 8,name = "格斗" , nameEN = "Fighting", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 9,name = "黑白棋" , nameEN = "Reversi", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 10,name = "三国" , nameEN = "Three Kingdoms", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 11, name = "漫画" , nameEN = "Comic", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 12, name = "历史" , nameEN = "History", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 13, name = "摩托车" , nameEN = "Motorcycle", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 14, name = "F1赛车" , nameEN = "F1 racing car", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 15, name = "约会" , nameEN = "Dating", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 16, name = "明星" , nameEN = "Celebrity", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 17, name = "健身" , nameEN = "Fitness", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 18, name = "恋爱" , nameEN = "Romantic", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 19, name = "滑雪" , nameEN = "Skiing", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 20, name = "摔跤" , nameEN = "Wrestling", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 21, name = "恐怖" , nameEN = "Horror", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 22, name = "游泳" , nameEN = "Swimming", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 23, name = "节拍" , nameEN = "Beat", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 24, name = "军事" , nameEN = "Military", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 25, name = "书店" , nameEN = "Bookstore", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 26, name = "中世纪" , nameEN = "Middle Ages", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 27, name = "武侠" , nameEN = "Martial arts", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 28, name = "游戏公司" , nameEN = "Game company", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 29, name = "乒乓球" , nameEN = "PingPong", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 30, name = "相扑" , nameEN = "Sumo", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 31, name = "赛马" , nameEN = "Horse racing", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 32, name = "奇幻" , nameEN = "Fantasy", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 33, name = "狩猎" , nameEN = "Hunting", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 34, name = "机器人" , nameEN = "Robot", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 35, name = "超市" , nameEN = "Supermarket", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 36, name = "篮球" , nameEN = "Basketball", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 37, name = "侦探" , nameEN = "Detective", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 38, name = "排球" , nameEN = "Volleyball", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 39, name = "老虎机" , nameEN = "Slot machine", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 40, name = "弹珠" , nameEN = "Marble", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 41, name = "股票" , nameEN = "Stock", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 42, name = "航海" , nameEN = "Navigation", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 43, name = "装扮" , nameEN = "Dress up", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 44, name = "卡通" , nameEN = "Cartoon", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 45, name = "城市建设" , nameEN = "Urban Construction", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 46, name = "解谜" , nameEN = "Puzzle", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 47, name = "围棋" , nameEN = "Go", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 48, name = "美少女" , nameEN = "Beautiful girl", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 49, name = "动物" , nameEN = "Animal", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 50, name = "生活" , nameEN = "Life", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 51, name = "建筑" , nameEN = "Building", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 52, name = "百科大全" , nameEN = "Encyclopedia", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 53, name = "太空" , nameEN = "Space", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 54, name = "足球" , nameEN = "Football", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 55, name = "舞蹈" , nameEN = "Dance", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 56, name = "求生" , nameEN = "Survival", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 57, name = "战国" , nameEN = "The Warring States Period", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 58, name = "岛屿" , nameEN = "Islands", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 59, name = "警匪" , nameEN = "Crime", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 60, name = "僵尸" , nameEN = "Zombie", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 61, name = "小鸟" , nameEN = "Little bird", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 62, name = "埃及" , nameEN = "Egypt", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 63, name = "帝国" , nameEN = "Empire", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 64, name = "龙" , nameEN = "Dragon", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 65, name = "二战" , nameEN = "World War Ⅱ", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 66, name = "武术" , nameEN = "Kung Fu", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 67, name = "神话" , nameEN = "Myth", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f },
            new GameTheme { id = 68, name = "游戏制作大师" , nameEN = "Game production master", costMoney = 10000, costSC = 10, costTime = 1, plusTime = 0, additionFactor = 0f }
        };
        // Copies the list into the dictionary by id. A repeated id would make Add throw, so the
        // constructor would fail before instance is assigned and the next Instance read would try
        // again.
        foreach (var item in list)
        {
            themeDict.Add(item.id, item);
        }
    }
    /// <summary>
    /// Level counts themes by id: level 10 offers ids 1 to 10, and level 0, the default, offers
    /// only the four free themes.
    /// </summary>
    public List<GameTheme> GetUnlockSkill(int level = 0)
    {
        // Starts empty and is always returned, so the result is never null.
        var list = new List<GameTheme>();
        // The result follows the dictionary's enumeration order, which the Dictionary type does
        // not promise to be id order.
        foreach (var item in themeDict)
        {
            // Themes test costMoney == 0, where the other catalogues test costTime == -1. Here
            // both values mark ids 1 to 4, so either test picks the same themes, and a negative
            // level still offers those four.
            if (item.Value.id <= level || item.Value.costMoney == 0)
                list.Add(item.Value);
        }
        // A new list is built on each call, so adding to or removing from it leaves the dictionary
        // unchanged.
        return list;
    }
    /// <summary>
    /// No theme entry sets useMoney, so for a known id this returns whatever value GameTheme gives
    /// useMoney when it is left unassigned.
    /// </summary>
    public int GetDevelopCost(int id)
    {
        // ContainsKey guards the indexer, which would throw KeyNotFoundException for an id outside
        // 1 to 68.
        if (themeDict.ContainsKey(id))
            return themeDict[id].useMoney;
        // An unknown id such as 0 or 69 gives 0.
        return 0;
    }
}
