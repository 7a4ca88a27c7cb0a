/*
 * Holds six story-structure options in a dictionary keyed by id, created lazily by Instance and
 * never refilled afterwards. Options unlock by comparing their id with a level, so ids must stay
 * in unlock order. GetDevelopCost prices a chosen option by its useMoney.
 */
using System;
using System.Collections.Generic;

public class GameStoryManager
{
    static GameStoryManager instance;
    public static GameStoryManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameStoryManager();
            return instance;
        }
    }

    /// <summary>
    /// The setter is private, but callers receive the live dictionary, so any entry they change is
    /// what the two lookup methods see afterwards.
    /// </summary>
    public Dictionary<int, GameStory> storyDict { get; private set; }

    GameStoryManager()
    {
        storyDict = new Dictionary<int, GameStory>();
        var list = new List<GameStory> {
            new GameStory { id = 1, name = "线性故事", nameEN = "Linear story", costMoney = 5000, costSC = 5, costTime = 1, plusTime = 1, additionFactor = 1.0f, useMoney = 3000 },
            new GameStory { id = 2, name = "分支型故事", nameEN = "Branch story", costMoney = 20000, costSC = 20, costTime = 1, plusTime = 2, additionFactor = 2.0f, useMoney = 12000 },
            new GameStory { id = 3, name = "平行型故事", nameEN = "Parallel story", costMoney = 40000, costSC = 40, costTime = 1, plusTime = 3, additionFactor = 3.0f, useMoney = 24000 },
            new GameStory { id = 4, name = "交错型故事", nameEN = "Staggered story", costMoney = 60000, costSC = 60, costTime = 1, plusTime = 4, additionFactor = 4.0f, useMoney = 36000 },
            new GameStory { id = 5, name = "面向对象型故事", nameEN = "Object-oriented story", costMoney = 80000, costSC = 80, costTime = 1, plusTime = 5, additionFactor = 5.0f, useMoney = 48000 },
            new GameStory { id = 6, name = "智能式学习型故事", nameEN = "Intelligent learning story", costMoney = 100000, costSC = 100, costTime = 1, plusTime = 6, additionFactor = 6.0f, useMoney = 60000 },
        };
        foreach (var item in list)
        {
            storyDict.Add(item.id, item);
        }
    }
    /// <summary>
    /// Level 5 returns ids 1 to 5; because no entry has costTime -1, a level below 1 returns an
    /// empty list.
    /// </summary>
    public List<GameStory> GetUnlockSkill(int level = 0)
    {
        var list = new List<GameStory>();
        foreach (var item in storyDict)
        {
            if (item.Value.id <= level || item.Value.costTime == -1)
                list.Add(item.Value);
        }
        return list;
    }
    public int GetDevelopCost(int id)
    {
        // Returns 0 for unknown ids; id 3 gives 24000, which is 60% of its costMoney of 40000.
        if (storyDict.ContainsKey(id))
            return storyDict[id].useMoney;
        return 0;
    }
}
