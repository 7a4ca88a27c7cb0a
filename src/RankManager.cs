/*
 * Keeps the competitor rankings, with RankCell holding one entry. RankManager builds ten fixed
 * entries once PlayerData has saved fame values, replacing each default fame with the saved value
 * at the same position. At the end of each in-game year, every entry gains a random amount of fame
 * and the new values are written back to PlayerData. GetRank returns the entries sorted by fame,
 * highest first, and GetIcon maps a 1-based id to its sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RankCell
{
    public int id;
    /// <summary>
    /// rank score
    /// </summary>
    public int fame;
    /// <summary>
    /// Exclusive upper bound for the yearly random fame gain. RangeMin is the lower bound.
    /// </summary>
    public int RangeMax;

    public string name;
}

public class RankManager : Singleton<RankManager>
{
    public Color[] TopThree;

    [SerializeField]
    Sprite[] Sprites;
    public Sprite PlayerLogo;

    private Dictionary<int, RankCell> RankDict = new Dictionary<int, RankCell>();

    private readonly int RangeMin = 200;

    private void Start()
    {
        name = this.GetType().Name;
        StartCoroutine(ReadConfig());
        GameTimeLoop.Instance.onTimeUpdate.AddListener(UpdateTime);
    }

    /// <summary>
    /// 生成默认排名数据
    /// </summary>
    /// <returns></returns>
    public string CreateDefaultRank()
    {
        // These values are returned joined by vertical bars, for example 110000|80000 for the
        // first two, with no trailing separator.
        List<int> Fames = new List<int>()
        {
            110000,
            80000,
            75000,
            63000,
            52000,
            48000,
            43000,
            39000,
            37000,
            22000,
        };
        string re = string.Empty;
        foreach (var f in Fames)
        {
            if (!string.IsNullOrEmpty(re))
                re += "|";
            re += f.ToString();
        }
        return re;
    }

    private IEnumerator ReadConfig()
    {
        // Waits frame by frame until saved fame values exist. The loop below then reads one value
        // per entry by position, so CurrentRank must hold at least ten values.
        while (PlayerData.Instance.CurrentRank.Count == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        List<RankCell> list = new List<RankCell>();
        list.Add(new RankCell() { id = 1, name = "Tencend", fame = 110000, RangeMax = 500 });
        list.Add(new RankCell() { id = 2, name = "ValvaSoftware", fame = 80000, RangeMax = 450 });
        list.Add(new RankCell() { id = 3, name = "ATVIGM", fame = 75000, RangeMax = 420 });
        list.Add(new RankCell() { id = 4, name = "Gamesoft", fame = 63000, RangeMax = 400 });
        list.Add(new RankCell() { id = 5, name = "EAA Sports", fame = 52000, RangeMax = 380 });
        list.Add(new RankCell() { id = 6, name = "KONAMIN", fame = 48000, RangeMax = 360 });
        list.Add(new RankCell() { id = 7, name = "WangYi Studio", fame = 43000, RangeMax = 360 });
        list.Add(new RankCell() { id = 8, name = "SonnyComputer", fame = 39000, RangeMax = 360 });
        list.Add(new RankCell() { id = 9, name = "MS Studio", fame = 37000, RangeMax = 360 });
        list.Add(new RankCell() { id = 10, name = "WESTWOUD", fame = 22000, RangeMax = 360 });

        List<int> fameList = PlayerData.Instance.CurrentRank;

        for (int i = 0; i < list.Count; i++)
        {
            RankCell cell = list[i];
            cell.fame = fameList[i];
            RankDict.Add(cell.id, cell);
        }
    }

    public Sprite GetIcon(int index)
    {
        return Sprites[index-1];
    }

    /// <summary>
    /// 更新等级，每年12月第4周更新
    /// </summary>
    /// <param name="time"></param>
    private void UpdateTime(GameTimeLoop.FormatTime time)
    {
        if (time.month == 12 &&
            time.week == 4)
        {
            UpdateRank();
        }
    }

    private void UpdateRank()
    {
        List<int> FameList = new List<int>();

        // Entries are looked up by id 1 through Count, which relies on the ids running
        // consecutively from 1. Example: an entry with RangeMax 500 gains 200 to 499, because
        // integer Random.Range excludes the maximum. FameList is built in id order, the same order
        // ReadConfig reads it back in.
        for (int i = 1; i <= RankDict.Count; i++)
        {
            RankCell cell = RankDict[i];
            cell.fame += UnityEngine.Random.Range(RangeMin, cell.RangeMax);
            FameList.Add(cell.fame);
            RankDict[i] = cell;
        }

        PlayerData.Instance.CurrentRank = FameList;
    }

    public List<RankCell> GetRank()
    {
        List<RankCell> list = new List<RankCell>();
        foreach (var cell in RankDict)
        {
            list.Add(cell.Value);
        }
        list.Sort((a, b) =>
        {
            return b.fame.CompareTo(a.fame);
        });
        return list;
    }
}
