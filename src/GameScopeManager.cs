/*
 * Holds the five network-scope options, from stand-alone to global online, in a dictionary built
 * on the first read of Instance. Options unlock by comparing their id with a level and are priced
 * by their useMoney, the same way the graphics catalogue works.
 */
using System.Collections.Generic;

public class GameScopeManager
{
    static GameScopeManager instance;
    public static GameScopeManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameScopeManager();
            return instance;
        }
    }

    public Dictionary<int, GameScope> scopeDict { get; private set; }

    GameScopeManager()
    {
        scopeDict = new Dictionary<int, GameScope>();
        var list = new List<GameScope>
        {
            new GameScope { id = 1, name = "单机", nameEN = "Stand-alone", costMoney = 0, costSC = 0, costTime = -1, plusTime = 0, additionFactor = 0, useMoney = 0 },
            new GameScope { id = 2, name = "小型联机", nameEN = "Small online", costMoney = 1000000, costSC = 50, costTime = 1, plusTime = 16, additionFactor = 0.5f, useMoney = 600000 },
            new GameScope { id = 3, name = "中型联机", nameEN = "Medium online", costMoney = 2500000, costSC = 100, costTime = 1, plusTime = 24, additionFactor = 0.8f, useMoney = 900000 },
            new GameScope { id = 4, name = "大型联机", nameEN = "Large online", costMoney = 5000000, costSC = 200, costTime = 1, plusTime = 32, additionFactor = 1.5f, useMoney = 1500000 },
            new GameScope { id = 5, name = "全球同服联机", nameEN = "Global service online", costMoney = 10000000, costSC = 500, costTime = 1, plusTime = 48, additionFactor = 3, useMoney = 3000000 },
        };
        foreach (var item in list)
        {
            scopeDict.Add(item.id, item);
        }
    }
    public List<GameScope> GetUnlockSkill(int level = 0)
    {
        var list = new List<GameScope>();
        foreach (var item in scopeDict)
        {
            // costTime -1 marks Stand-alone as always offered, so level 0 returns only id 1 and
            // level 3 returns ids 1 to 3.
            if (item.Value.id <= level || item.Value.costTime == -1)
                list.Add(item.Value);
        }
        return list;
    }
    public int GetDevelopCost(int id)
    {
        // Returns useMoney, which here falls from 60% of costMoney for id 2 to 30% for ids 4 and
        // 5. Stand-alone and unknown ids both give 0, so a 0 result does not show whether the id
        // exists.
        if (scopeDict.ContainsKey(id))
            return scopeDict[id].useMoney;
        return 0;
    }
}
