/*
 * Extends a game's development record with its release outcome: points, defect counts, media
 * comments, weekly sales and price. PersistedStr turns all of this into one '='-separated string
 * and back, so the getter and setter must keep the same order: 24 fixed fields, then
 * GAME_REVIEW_COUNT comment strings, then one entry per weekly sale. The string constructor simply
 * runs that setter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameHistory:GameDevelop
{
    public int OriginPoint;
    public int ErrorCount;
    public int BugCount;
    public float CommentFactor;
    public int SCPoint;
    public List<GameReviewsManager.Comment> Comments;//媒体评测
    public List<int> salesRecord;//销量记录
    public int publishTime;
    public int salesCount;
    public int addFans;
    public int gamePrice;

    public GameHistory(string str)
    {
        PersistedStr = str;
    }

    /// <summary>
    /// Copies only the development fields. Comments and salesRecord stay null and must be set
    /// before CommentAll or PersistedStr is read, since both loop over them.
    /// </summary>
    public GameHistory(GameDevelop develop)
    {
        name = develop.name;
        scopeID = develop.scopeID;
        themeID = develop.themeID;
        genreID = develop.genreID;
        storyID = develop.storyID;
        platFormID = develop.platFormID;
        engineID = develop.engineID;
        designID= develop.designID;
        graphicsID= develop.graphicsID;
        soundID= develop.soundID;
        aiID = develop.aiID;
        MarketFactor = develop.MarketFactor;
        developCost = develop.developCost;
        totalCostTime = develop.totalCostTime;
    }

    /// <summary>
    /// Total revenue. For example, salesCount 18970 at gamePrice 60 (price 6.0) gives 113820,
    /// truncated to int.
    /// </summary>
    public int SalesAmount
    {
        get
        {
            return (int)(this.salesCount*GamePrice);
        }
    }

    /// <summary>
    /// Sum of every comment's rank; GameReleaseManager uses it to choose the sales curve and the
    /// price tier.
    /// </summary>
    public int CommentAll
    {
        get
        {
            int i = 0;
            foreach (var item in Comments)
            {
                i += item.rank;
            }
            return i;
        }
    }

    public float GamePrice
    {
        get
        {
            // The price is held in tenths, so a stored 55 reads as 5.5.
            return this.gamePrice  / 10.0f;
        }
    }

    public string PersistedStr
    {
        get
        {
            string key = "=";
            string str = id + key + name + key + scopeID + key + themeID + key + genreID + key + storyID + key + platFormID + key + engineID + key + designID + key + graphicsID + key + soundID + key + aiID + key + MarketFactor
                + key + developCost + key + OriginPoint + key + ErrorCount + key + BugCount + key + CommentFactor + key + SCPoint + key + publishTime
                + key + salesCount + key + addFans + key + totalCostTime + key + gamePrice;

            foreach (var item in Comments)
            {
                str += key + item.PersistedStr;
            }

            foreach (var item in salesRecord)
            {
                str += key + item;
            }
            return str;
        }

        set
        {
            string[] arr = value.Split('=');
            // A name that holds '=' is split too: the last comment, the last part with '|', shows into how many parts.
            int nameParts = Array.FindLastIndex(arr, s => s.Contains("|")) - 22 - ConstantData.GAME_REVIEW_COUNT;
            // With a name that holds no '=', the last part holding '|' is at index 23 +
            // GAME_REVIEW_COUNT, so nameParts is 1; each '=' in the name pushes it one further.
            // For the name "A=B", nameParts is 2: arr[1] and arr[2] are joined back into "A=B" and
            // the extra element is removed, which restores the fixed indices below.
            if (nameParts > 1)
            {
                var parts = new List<string>(arr);
                parts[1] = string.Join("=", arr, 1, nameParts);
                parts.RemoveRange(2, nameParts - 1);
                arr = parts.ToArray();
            }
            id = int.Parse(arr[0]);
            name = arr[1];
            scopeID = int.Parse(arr[2]);
            themeID = int.Parse(arr[3]);
            genreID = int.Parse(arr[4]);
            storyID = int.Parse(arr[5]);
            platFormID = int.Parse(arr[6]);
            engineID = int.Parse(arr[7]);
            designID = int.Parse(arr[8]);
            graphicsID = int.Parse(arr[9]);
            soundID = int.Parse(arr[10]);
            aiID = int.Parse(arr[11]);
            MarketFactor = float.Parse(arr[12]);
            developCost = int.Parse(arr[13]);
            OriginPoint = int.Parse(arr[14]);
            ErrorCount = int.Parse(arr[15]);
            BugCount = int.Parse(arr[16]);
            CommentFactor = float.Parse(arr[17]);
            SCPoint = int.Parse(arr[18]);
            publishTime = int.Parse(arr[19]);
            salesCount = int.Parse(arr[20]);
            addFans = int.Parse(arr[21]);
            totalCostTime = int.Parse(arr[22]);
            gamePrice = int.Parse(arr[23]);
            // Comment strings occupy indices 24 to 23 + GAME_REVIEW_COUNT, and each is parsed by
            // the Comment's own PersistedStr setter.
            Comments = new List<GameReviewsManager.Comment>();
            for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
            {
                GameReviewsManager.Comment t = new GameReviewsManager.Comment();
                t.PersistedStr = arr[24 + i];
                Comments.Add(t);
            }

            // Everything after the comments is the weekly sales list; its length is not stored and
            // comes from the remaining parts.
            int st = 24 + ConstantData.GAME_REVIEW_COUNT;
            salesRecord = new List<int>();
            for (int i = st; i < arr.Length; i++)
            {
                salesRecord.Add(int.Parse(arr[i]));
            }
        }
    }
}
