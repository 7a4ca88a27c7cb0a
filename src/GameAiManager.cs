/*
 * Holds a fixed table of six AI upgrades keyed by id, built once when the singleton is first read.
 * Callers then read aiDict directly, ask GetUnlockSkill for the upgrades unlocked at a level, or
 * ask GetDevelopCost for an upgrade's running cost.
 */
using System.Collections.Generic;

public class GameAiManager
{
    static GameAiManager instance;
    private GameAiManager()
    {
        aiDict = new Dictionary<int, GameAi>();
        List<GameAi> gameAis = new List<GameAi>()
        {
            new GameAi(){id = 1,name = "自动寻路算法",nameEN = "Automatic pathfinding algorithm",costMoney = 5000,costSC = 5,costTime = 1,plusTime = 1,additionFactor = 1.0f,useMoney = 3000},
             new GameAi(){id = 2,name = "行为树算法",nameEN = "Behavior tree algorithm",costMoney = 20000,costSC = 20,costTime = 1,plusTime = 2,additionFactor = 2.0f,useMoney = 12000},
              new GameAi(){id = 3,name = "计算叙事算法",nameEN = "Computational narrative algorithm",costMoney = 40000,costSC = 40,costTime = 1,plusTime = 3,additionFactor = 3.0f,useMoney = 24000},
               new GameAi(){id = 4,name = "计划树算法",nameEN = "Plan tree algorithm",costMoney = 60000,costSC = 60,costTime = 1,plusTime = 4,additionFactor = 4.0f,useMoney = 36000},
                new GameAi(){id = 5,name = "多智能体算法",nameEN = "Multi-agent algorithm",costMoney = 80000,costSC = 80,costTime = 1,plusTime = 5,additionFactor = 5.0f,useMoney = 48000},
                 new GameAi(){id = 6,name = "深度学习算法",nameEN = "Deep learning algorithm",costMoney = 100000,costSC = 100,costTime = 1,plusTime = 6,additionFactor = 6.0f,useMoney = 60000},
        };
        // Dictionary.Add throws on a repeated key, so every id in the list must be unique.
        foreach (var item in gameAis)
        {
            aiDict.Add(item.id, item);
        }
    }
    /// <summary>
    /// The private constructor runs only here, on the first read of Instance.
    /// </summary>
    public static GameAiManager Instance { get => instance == null ? instance = new GameAiManager(): instance; }

    public Dictionary<int, GameAi> aiDict { get; private set; }

    public List<GameAi> GetUnlockSkill(int level = 0)
    {
        List<GameAi> ais = new List<GameAi>();
        foreach (var item in aiDict)
        {
            // With the default level 0, only entries whose costTime is -1 qualify, and none of the
            // six has that value. For level 3, ids 1 to 3 are returned.
            if (item.Value.id <= level || item.Value.costTime == -1)
            {
                ais.Add(item.Value);
            }
        }
        return ais;
    }
    public int GetDevelopCost(int id)
    {
        // An unknown id yields 0 instead of throwing.
        if (aiDict.ContainsKey(id))
        {
            return aiDict[id].useMoney;
        }
        return 0;
    }
}
