/*
 * Holds the fixed catalogue of graphics engines keyed by id, each with research cost, science,
 * time, quality factor and per-use money. Instance creates the single manager on first use, and
 * the constructor fills the dictionary once. GetUnlockSkill filters that dictionary by player
 * level, and GetDevelopCost looks up one entry's per-use money.
 */
using System.Collections.Generic;

public class GameEngineManager
{
    #region 单例模式

    static GameEngineManager instance;

    private GameEngineManager()
    {
        engineDict = new Dictionary<int, GameEngine>();

        List<GameEngine> engines = new List<GameEngine>()
        {
            new GameEngine{
                // The first two engines carry costTime -1, which marks them as needing no
                // research, and both have costMoney and costSC of 0. The others follow useMoney =
                // 60% of costMoney (160000 gives 96000), and plusTime is one less than the id.
                id = 1, 
                name = "基于文本",
                nameEN = "Text based",
                costMoney = 0,
                costSC = 0,
                costTime = -1,
                plusTime = 0,
                additionFactor = 1,
                useMoney = 0
            },
            new GameEngine{
                id = 2, 
                name = "基于简单的图像",
                nameEN = "Based on simple images",
                costMoney = 0,
                costSC = 0,
                costTime = -1,
                plusTime = 1,
                additionFactor = 2,
                useMoney = 3000
            },
            new GameEngine{
                id = 3,
                name = "基于2D图形",
                nameEN = "Based on 2D graphics",
                costMoney = 20000,
                costSC = 20,
                costTime = 1,
                plusTime = 2,
                additionFactor = 3,
                useMoney = 12000
            },
            new GameEngine{
                id = 4,
                name = "基于2.5D图形",
                nameEN = "Based on 2.5D graphics",
                costMoney = 40000,
                costSC = 40,
                costTime = 1,
                plusTime = 3,
                additionFactor = 4,
                useMoney = 24000
            },
            new GameEngine{
                id = 5,
                name = "基于3D图形",
                nameEN = "Based on 3D graphics",
                costMoney = 80000,
                costSC = 60,
                costTime = 1,
                plusTime = 4,
                additionFactor = 5,
                useMoney = 48000
            },
            new GameEngine{
                id = 6,
                name = "基于3D辐射光影渲染",
                nameEN = "3D radiation based shadow rendering",
                costMoney = 160000,
                costSC = 80,
                costTime = 1,
                plusTime = 5,
                additionFactor = 6,
                useMoney = 96000
            },
            new GameEngine{
                id = 7,
                name = "基于3D智能几何建模",
                nameEN = "Based on 3D intelligent geometric modeling",
                costMoney = 320000,
                costSC = 100,
                costTime = 1,
                plusTime = 6,
                additionFactor = 7,
                useMoney = 192000
            },
        };

        foreach (var item in engines)
        {
            // A duplicate id would make Add throw and abort the constructor, so ids must stay
            // unique.
            engineDict.Add(item.id, item);
        }
    }

    public static GameEngineManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameEngineManager();
            }
            return instance;
        }
    }

    #endregion

    //字典
    public Dictionary<int, GameEngine> engineDict { get; private set; }

    //获取已经研发过的所有skill
    public List<GameEngine> GetUnlockSkill(int level = 0){
        List<GameEngine> list = new List<GameEngine>();
        foreach (var item in engineDict)
        {
            // The costTime -1 check keeps the free engines in every result, so the default level 0
            // still returns ids 1 and 2. Level 4 returns ids 1 to 4, and any level of 7 or more
            // returns all seven.
            if (item.Value.id <= level || item.Value.costTime==-1)
            {
                list.Add(item.Value);
            }
        }
        return list;

    } 

    //获取开发序号为id的开发的花费
    public int GetDevelopCost(int id){
        // Returns useMoney, the charge for using the engine, rather than its research costMoney.
        // Id 5 gives 48000, while both the free engine id 1 and an unknown id give 0, so the
        // result alone cannot tell those two apart.
        if (engineDict.ContainsKey(id))
        {
            return engineDict[id].useMoney;
        }
        return 0;
    }

}
