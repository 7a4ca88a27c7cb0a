/*
 * Holds a fixed catalogue of six graphics options, built once when Instance is first read and
 * stored by id. GetUnlockSkill filters the catalogue by a level, and GetDevelopCost looks up an
 * option's useMoney. Both methods read the same dictionary that the constructor fills.
 */
using System.Collections.Generic;

public class GameGraphicsManager
{
    static GameGraphicsManager instance;
    public static GameGraphicsManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameGraphicsManager();
            return instance;
        }
    }

    public Dictionary<int, GameGraphics> graphicsDict { get; private set; }

    /// <summary>
    /// Private, so Instance is the only way to get the catalogue; Add throws if two entries share
    /// an id.
    /// </summary>
    GameGraphicsManager()
    {
        graphicsDict = new Dictionary<int, GameGraphics>();
        var list = new List<GameGraphics>
        {
            new GameGraphics { id = 1, name = "简单的矢量动画", nameEN = "Simple vector animation", costMoney = 5000, costSC = 5, costTime = 1, plusTime = 1, additionFactor = 1.0f, useMoney = 3000 },
            new GameGraphics { id = 2, name = "逐帧动画", nameEN = "Frame-by-frame animation", costMoney = 20000, costSC = 20, costTime = 1, plusTime = 2, additionFactor = 2.0f, useMoney = 12000 },
            new GameGraphics { id = 3, name = "骨骼动画", nameEN = "Skeletal animation", costMoney = 40000, costSC = 40, costTime = 1, plusTime = 3, additionFactor = 3.0f, useMoney = 24000 },
            new GameGraphics { id = 4, name = "粒子特效", nameEN = "Particle effect", costMoney = 60000, costSC = 60, costTime = 1, plusTime = 4, additionFactor = 4.0f, useMoney = 36000 },
            new GameGraphics { id = 5, name = "交互式动画", nameEN = "Interactive animation", costMoney = 80000, costSC = 80, costTime = 1, plusTime = 5, additionFactor = 5.0f, useMoney = 48000 },
            new GameGraphics { id = 6, name = "智能光影动画", nameEN = "Intelligent light and shadow animation", costMoney = 100000, costSC = 100, costTime = 1, plusTime = 6, additionFactor = 6.0f, useMoney = 60000 },
        };
        foreach (var item in list)
        {
            graphicsDict.Add(item.id, item);
        }
    }
    /// <summary>
    /// 获取已经解锁的画面技术列表
    /// </summary>
    public List<GameGraphics> GetUnlockSkill(int level = 0)
    {
        // Returns the entries with an id up to level, plus any entry whose costTime is -1. No
        // graphics entry uses -1, so level 0 returns an empty list and level 3 returns ids 1 to 3.
        var list = new List<GameGraphics>();
        foreach (var item in graphicsDict)
        {
            if (item.Value.id <= level || item.Value.costTime == -1)
                list.Add(item.Value);
        }
        return list;
    }
    public int GetDevelopCost(int id)
    {
        // Unknown ids give 0. Id 4 gives 36000, which, like every useMoney here, is 60% of the
        // entry's costMoney.
        if (graphicsDict.ContainsKey(id))
            return graphicsDict[id].useMoney;
        return 0;
    }
}
