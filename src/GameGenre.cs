/*
 * Game genres are Skills holding a RankTheme that grades theme IDs by which rank list contains
 * them.
 */
using System;
using System.Collections.Generic;


public class GameGenre:Skill
{
    public RankTheme rankTheme;    //分配给该游戏类型的题材排名
}

public class RankTheme
{
    //题材排名，1到5依次为S,A,B,C,D；其余（包括找不到的情况）返回6
    public List<int> sRank, aRank, bRank, cRank, dRank, eRank;
    public int GetThemeRank(int themeID)
    {
        if (sRank.Contains(themeID))
        {
            return 1;
        }
        else if (aRank.Contains(themeID))
        {
            return 2;
        }
        else if (bRank.Contains(themeID))
        {
            return 3;
        }
        else if (cRank.Contains(themeID))
        {
            return 4;
        }
        else if (dRank.Contains(themeID))
        {
            return 5;
        }
        // Lists are checked best first, so an ID in several lists takes the higher rank; eRank is
        // never checked, so its IDs also get 6.
        return 6;
    }
}
