/*
 * Holds six sound options, from basic sound to interactive surround, filled once into a dictionary
 * when Instance is first read. GetUnlockSkill lists the options up to a level and GetDevelopCost
 * prices one option by id, both reading that one dictionary.
 */
using System.Collections.Generic;

public class GameSoundManager
{
    static GameSoundManager instance;
    public static GameSoundManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameSoundManager();
            return instance;
        }
    }

    public Dictionary<int, GameSound> soundDict { get; private set; }

    /// <summary>
    /// In every entry, plusTime and additionFactor equal the id and useMoney is 60% of costMoney;
    /// Add throws on a repeated id.
    /// </summary>
    GameSoundManager()
    {
        soundDict = new Dictionary<int, GameSound>();
        var list = new List<GameSound> {
            new GameSound { id = 1, name = "基本音效", nameEN = "Basic sound", costMoney = 5000, costSC = 5, costTime = 1, plusTime = 1, additionFactor = 1.0f, useMoney = 3000 },
            new GameSound { id = 2, name = "单声道", nameEN = "Mono", costMoney = 20000, costSC = 20, costTime = 1, plusTime = 2, additionFactor = 2.0f, useMoney = 12000 },
            new GameSound { id = 3, name = "立体声", nameEN = "Stereo", costMoney = 40000, costSC = 40, costTime = 1, plusTime = 3, additionFactor = 3.0f, useMoney = 24000 },
            new GameSound { id = 4, name = "环绕立体声", nameEN = "Surround sound", costMoney = 60000, costSC = 60, costTime = 1, plusTime = 4, additionFactor = 4.0f, useMoney = 36000 },
            new GameSound { id = 5, name = "3D环绕立体声", nameEN = "3D surround sound", costMoney = 80000, costSC = 80, costTime = 1, plusTime = 5, additionFactor = 5.0f, useMoney = 48000 },
            new GameSound { id = 6, name = "交互与移动式环绕声", nameEN = "Interactive and mobile surround sound", costMoney = 100000, costSC = 100, costTime = 1, plusTime = 6, additionFactor = 6.0f, useMoney = 60000 },
        };
        foreach (var item in list)
        {
            soundDict.Add(item.id, item);
        }
    }
    public List<GameSound> GetUnlockSkill(int level = 0)
    {
        var list = new List<GameSound>();
        foreach (var item in soundDict)
        {
            // No sound entry has costTime -1, so level 0 gives an empty list and level 2 gives
            // Basic sound and Mono.
            if (item.Value.id <= level || item.Value.costTime == -1)
                list.Add(item.Value);
        }
        return list;
    }
    public int GetDevelopCost(int id)
    {
        // Id 6 yields 60000; an id not in the dictionary yields 0.
        if (soundDict.ContainsKey(id))
            return soundDict[id].useMoney;
        return 0;
    }
}
