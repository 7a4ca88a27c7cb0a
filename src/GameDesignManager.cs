/*
 * Holds a fixed catalogue of game-design features keyed by id and answers two questions about it:
 * which entries a given level has unlocked, and what using one costs. The single instance is built
 * on first access to Instance, and its constructor fills the dictionary once. Both query methods
 * only read that dictionary, so the only order they need is to be reached through Instance.
 */
using System.Collections.Generic;

public class GameDesignManager
{
    #region 单例模式

    static GameDesignManager instance;

    private GameDesignManager()
    {
        designDict = new Dictionary<int, GameDesign>();

        // Each entry's useMoney is 60% of its costMoney (5000 gives 3000, 100000 gives 60000), and
        // both additionFactor and plusTime equal the id.
        List<GameDesign> designs = new List<GameDesign>()
        {
            new GameDesign{
                id = 1, 
                name = "人物对话设计",
                nameEN = "Character dialogue design",
                costMoney = 5000,
                costSC = 5,
                costTime = 1,
                plusTime = 1,
                additionFactor = 1,
                useMoney = 3000
            },
            new GameDesign{
                id = 2,
                name = "新手教程设计",
                nameEN = "Novice tutorial design",
                costMoney = 20000,
                costSC = 20,
                costTime = 1,
                plusTime = 2,
                additionFactor = 2,
                useMoney = 12000
            },
            new GameDesign{
                id = 3,
                name = "剧情发展设计",
                nameEN = "Plot development design",
                costMoney = 40000,
                costSC = 40,
                costTime = 1,
                plusTime = 3,
                additionFactor = 3,
                useMoney = 24000
            },
            new GameDesign{
                id = 4,
                name = "任务设计",
                nameEN = "Task design",
                costMoney = 60000,
                costSC = 60,
                costTime = 1,
                plusTime = 4,
                additionFactor = 4,
                useMoney = 36000
            },
            new GameDesign{
                id = 5,
                name = "关卡设计",
                nameEN = "Level design",
                costMoney = 80000,
                costSC = 80,
                costTime = 1,
                plusTime = 5,
                additionFactor = 5,
                useMoney = 48000
            },
            new GameDesign{
                id = 6,
                name = "用户体验设计",
                nameEN = "User experience design",
                costMoney = 100000,
                costSC = 100,
                costTime = 1,
                plusTime = 6,
                additionFactor = 6,
                useMoney = 60000
            },
        };

        foreach (var item in designs)
        {
            // Add throws on a repeated id, so every id in the list must be unique or the
            // constructor fails.
            designDict.Add(item.id, item);
        }
    }

    public static GameDesignManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameDesignManager();
            }
            return instance;
        }
    }

    #endregion

    //字典
    public Dictionary<int, GameDesign> designDict { get; private set; }

    //获取已经研发过的所有skill
    public List<GameDesign> GetUnlockSkill(int level = 0){
        List<GameDesign> list = new List<GameDesign>();
        foreach (var item in designDict)
        {
            // An entry counts as unlocked when its id is within the level or its costTime is -1.
            // No design here has costTime -1, so the default level 0 returns an empty list, while
            // level 3 returns ids 1 to 3.
            if (item.Value.id <= level || item.Value.costTime==-1)
            {
                list.Add(item.Value);
            }
        }
        return list;

    } 

    //获取开发序号为id的开发的花费
    public int GetDevelopCost(int id){
        // An unknown id yields 0. Otherwise the per-use useMoney is returned rather than the
        // research costMoney, so id 4 gives 36000, not 60000.
        if (designDict.ContainsKey(id))
        {
            return designDict[id].useMoney;
        }
        return 0;
    }

}
