/*
 * Flags cheating when currentSC exceeds a cap that grows with the in-game year, loading the flag
 * at Start and writing it back to PlayerData after each check.
 */
using UnityEngine;

public class HackCheck : Singleton<HackCheck>
{
    public bool isHacked { get; private set; }

    public string Comment
    {
        get => Singleton<ConfigSaveFile>.Instance.IsChinese ? "你作弊了": "You cheated.";
    }

    void Start()
    {
        name = "HackCheck";
        isHacked = Singleton<PlayerData>.Instance.IsCheat;
    }

    public void Check()
    {
        // Once the flag is set, Check never clears it.
        if(isHacked)
        {
            return;
        }

        var year = Singleton<GameTimeLoop>.Instance.CurrentTime.year;
        int max_sc = 0;
        // The cap rises by year bracket: year 25 allows 7500, and past year 80 it is int.MaxValue.
        if(year <= 10)
        {
            max_sc = 2500;
        }
        else if(year <= 20)
        {
            max_sc = 5000;
        }
        else if(year <= 30)
        {
            max_sc = 7500;
        }
        else if(year <= 40)
        {
            max_sc = 10000;
        }
        else if(year <= 50)
        {
            max_sc = 12500;
        }
        else if(year <= 60)
        {
            max_sc = 20000;
        }
        else if(year <= 80)
        {
            max_sc = 30000;
        }
        else
        {
            max_sc = int.MaxValue;
        }

        // A score equal to the cap passes, and only a strictly greater one sets the flag.
        isHacked = (Singleton<PlayerData>.Instance.CurrentData.currentSC > max_sc);
        Singleton<PlayerData>.Instance.IsCheat = isHacked;
    }
}
