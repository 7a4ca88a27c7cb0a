/*
 * BettingRecord holds the draw history and the unlocked bet position count, and converts both to
 * and from a string "h1-h2-...|position"; e.g. history [7, 23] with position 3 becomes "7-23|3".
 * BetCell describes one betting area, giving its name in the active language and deciding whether
 * a drawn number wins it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BettingRecord
{
    public int betPosition = ConstantData.DEFAULT_BET_POSITION;
    public List<int> history = new List<int>();

    public string PersistedStr
    {
        get
        {
            string result = string.Empty;
            foreach (var item in history)
            {
                // The separator goes only between entries, so an empty history serializes as just
                // "|3".
                if (!string.IsNullOrEmpty(result)) result += "-";
                result += item.ToString();
            }
            result += "|" + betPosition.ToString();
            return result;
        }
        set
        {
            // A string without '|' is ignored, so history and position keep their current values.
            if (value.Contains("|"))
            {
                string[] arr = value.Split('|');
                history.Clear();
                // A single entry has no '-' and is handled by the else branch; an empty history
                // segment leaves the list empty.
                if (arr[0].Contains("-"))
                {
                    string[] arr1 = arr[0].Split('-');
                    foreach (var item in arr1)
                    {
                        history.Add(int.Parse(item));
                    }
                }
                else if (!string.IsNullOrEmpty(arr[0]))
                {
                    history.Add(int.Parse(arr[0]));
                }
                betPosition = int.Parse(arr[1]);
            }
        }
    }


    public void AddHistory(int pos)
    {
        history.Add(pos);
        // Keeps at most MAX_BET_HISTORY entries by dropping the oldest.
        if (history.Count > ConstantData.MAX_BET_HISTORY)
        {
            history.RemoveAt(0);
        }
    }
}

public class BetCell
{
    public int id;
    public float odds;
    public string name;
    public string nameEn;

    public BetCell()
    {
    }

    /// <summary>
    /// Number cells use the number itself as both names; odds stay 0.
    /// </summary>
    public BetCell(int index)
    {
        id = index;
        name = id.ToString();
        nameEn = id.ToString();
    }

    public string Name
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese? name : nameEn;
        }
    }

    public bool isAtari(int result)
    {
        if(id <= 50)
        {
            return id == result;
        }

        // Results 1 to 25 count as small and 26 to 50 as big; odd results count as singular. For
        // example, 27 is big and odd, so it wins 51, 53 and 55.
        bool isSmall = (result < 26) ? true : false;
        bool isSingular = (result % 2 == 0) ? false : true;

        bool isAtari = false;
        // Ids outside 51 to 58 fall through and return false.
        switch (id)
        {
            case 51:
                isAtari = !isSmall;
                break;
            case 52:
                isAtari = isSmall;
                break;
            case 53:
                isAtari = isSingular;
                break;
            case 54:
                isAtari = !isSingular;
                break;
            case 55:
                isAtari = (!isSmall) && (isSingular);
                break;
            case 56:
                isAtari = (isSmall) && (isSingular);
                break;
            case 57:
                isAtari = (!isSmall) && (!isSingular);
                break;
            case 58:
                isAtari = (isSmall) && (!isSingular);
                break;

        }
        return isAtari;

    }
}
