/*
 * Keeps released games keyed by id, built in Start from PlayerData's saved strings; historyDict
 * stays null until then. ReleaseGame adds or replaces an entry and returns every entry's persisted
 * string for the caller to save.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 已发售游戏的历史记录
/// </summary>
public class HistoryManager : Singleton<HistoryManager>
{
    public Dictionary<int, GameHistory> historyDict { get; private set; }

    void Start()
    {
        name = "HistoryManager";
        historyDict = new Dictionary<int, GameHistory>();
        foreach (var str in Singleton<PlayerData>.Instance.CurrentData.historyStrs)
        {
            var history = new GameHistory(str);
            // Indexer assignment, so a later string with the same id replaces the earlier one
            // instead of throwing.
            historyDict[history.id] = history;
        }
    }

    public GameHistory GetGameInfo(int gameID)
    {
        GameHistory history;
        // An unknown id leaves history null, and null is returned.
        historyDict.TryGetValue(gameID, out history);
        return history;
    }

    public int GetReleaseGameCount()
    {
        return historyDict.Count;
    }

    /// <summary>
    /// 记录一款发售的游戏，返回要保存的全部记录
    /// </summary>
    public List<string> ReleaseGame(GameHistory history)
    {
        historyDict[history.id] = history;
        var list = new List<string>();
        foreach (var item in historyDict.Values)
        {
            list.Add(item.PersistedStr);
        }
        return list;
    }

    /// <summary>
    /// 同题材同类型的重复作品：0 为新作，1~3 为第几次重复
    /// </summary>
    public int CheckIsDabu(GameDevelop develop)
    {
        int count = 0;
        foreach (var item in historyDict.Values)
        {
            if (item.themeID == develop.themeID && item.genreID == develop.genreID)
            {
                count++;
            }
        }
        // Four earlier games with the same theme and genre still give 3, the cap.
        return count < 3 ? count : 3;
    }
}
