/*
 * Holds a hint's Chinese and English descriptions and computes a remaining time from the game
 * clock.
 */
using UnityEngine;

public class Hint
{
    public int id;
    public int extra;
    public string descCn;
    public string descEn;

    public string Desc
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? descCn : descEn;
        }
    }

    public int Time
    {
        get
        {
            // Integer division by 48, then clamped to at least 1; e.g. a gap of 100 gives 2, and a
            // gap of 30 or less gives 1.
            int t = (extra - Singleton<GameTimeLoop>.Instance.CurrentTimeInInt) / 48;
            t = t > 1 ? t : 1;
            return t;
        }
    }
}
