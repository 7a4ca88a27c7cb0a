/*
 * Holds the fixed table of eight platforms, keyed by id, and answers two separate questions about
 * them: whether the current era offers a platform, and whether the player has bought its permit.
 * The era comes from the game year through GetStage. Each platform's occupancyList holds six
 * values, one per era, and zero means the platform is not available in that era. Permits are kept
 * in a list that Start loads from PlayerData.ActivePlatform and that each purchase assigns back to
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理游戏平台
/// </summary>
public class GamePlatformManager : Singleton<GamePlatformManager>
{
    public Dictionary<int, GamePlatform> platformDict { get; private set; }

    private void Start()
    {
        name = "GamePlatformManager";
        platformDict = new Dictionary<int, GamePlatform>();

        List<GamePlatform> list = new List<GamePlatform>() {
            new GamePlatform() {id = 1, name = "PC",nameEN = "PC", comName = "MS Game", comNameEN= "MS Game", devCost = 5000, permitCost = 0, picPath = string.Empty,
            occupancyList = new List<int>() {3000,2000,1500,1200,1200,950 } },
            new GamePlatform() {id = 2, name = "Nexphone",nameEN = "Nexphone", comName = "Pixel", comNameEN = "Pixel", devCost = 10000, permitCost = 10000, picPath = string.Empty,
             occupancyList = new List<int>() {3500,2500,1900,1610,1260,1020 } },
            new GamePlatform() {id = 3, name = "Aphone",nameEN = "Aphone", comName = "Apphone", comNameEN= "Apphone", devCost = 15000, permitCost = 30000, picPath = string.Empty,
            occupancyList = new List<int>() {3500,2500,1800,1600,1270,1000 } },
            new GamePlatform() {id = 4, name = "Nsteam",nameEN = "Nsteam", comName = "Valva", comNameEN= "Valva", devCost = 30000, permitCost = 90000, picPath = string.Empty,
            occupancyList = new List<int>() {0,3000,2300,1660,1360,1110 } },
            new GamePlatform() {id = 5, name = "Wuu One",nameEN = "Wuu One", comName = "Nintd", comNameEN = "Nintd", devCost = 50000, permitCost = 175000, picPath = string.Empty,
             occupancyList = new List<int>() {0,0,2500,1880,1480,1250 } },
            new GamePlatform() {id = 6, name = "MBox 360",nameEN = "MBox 360", comName = "MX Game", comNameEN = "MX Game", devCost = 70000, permitCost = 280000, picPath = string.Empty,
            occupancyList = new List<int>() {0,0,0,2050,1650,1430 } },
            new GamePlatform() {id = 7, name = "VR Gear",nameEN = "VR Gear", comName = "VR Star", comNameEN= "VR Star", devCost = 90000, permitCost = 405000, picPath= string.Empty,
             occupancyList = new List<int>() {0,0,0,0,1780,1560 } },
            new GamePlatform() {id = 8, name = "Smart Wear",nameEN = "Smart Wear", comName = "SuperGame", comNameEN = "SuperGame", devCost = 120000, permitCost = 600000, picPath = string.Empty,
            occupancyList = new List<int>() {0,0,0,0,0,1680 } },
        };

        foreach (GamePlatform platform in list)
        {
            platformDict.Add(platform.id, platform);
        }

        // Start replaces the empty initial list, so permit checks made before Start see no
        // permits.
        UnlockList = PlayerData.Instance.ActivePlatform;
    }

    /// <summary>
    /// 获取当前时代区分
    /// </summary>
    /// <returns></returns>
    public int GetStage()
    {
        // 划分时代的年份
        List<int> stage = new List<int>() { 0, 2, 4, 6, 10, 20 };

        int year = GameTimeLoop.Instance.CurrentTime.year;
        // Returns the index of the first boundary above the year. Year 0 gives 1, year 3 gives 2
        // (boundary 4), year 19 gives 5, and any year of 20 or more gives 6.
        for (int i = 0; i < stage.Count; i++)
        {
            // 这里是从0 开始计数
            // 如果下个时期的开始时间比当前大则现在是该时期
            if (stage[i] > year)
            {
                return i;
            }
        }

        return stage.Count;
    }

    public List<GamePlatform> GetUnlockPlatform()
    {
        var list = new List<GamePlatform>();

        int stage = GetStage();
        foreach (var item in platformDict)
        {
            var platform = item.Value;
            // Callers index occupancyList with stage - 1, so stage 1 reads the first column. At
            // year 3 (stage 2), Nsteam's value of 3000 makes it available, while Wuu One's value
            // of 0 keeps it out.
            if(platform.occupancyList[stage-1] != 0)
            {
                list.Add(platform);
            }
        }

        return list;
    }

    public bool IsPlatformUnlock(int platformID)
    {
        if(platformDict.ContainsKey(platformID))
        {
            int stage = GetStage();
            // Unknown ids and ids whose value for this era is zero both count as locked.
            if (platformDict[platformID].occupancyList[stage - 1] != 0)
                return true;
        }

        return false;
    }

    public int GetDevelopCost(int id)
    {
        if (platformDict.ContainsKey(id))
            return platformDict[id].devCost;

        return 0;
    }


    #region Permit

    /// <summary>
    /// 平台是否进行过授权
    /// </summary>
    List<int> UnlockList = new List<int>();

    public bool IsPlatformPermitted(int platformID)
    {
        return UnlockList.Contains(platformID);
    }

    public void PurchasePermit(int platformID)
    {
        if(platformDict.ContainsKey(platformID))
        {
            int permitCost = platformDict[platformID].permitCost;
            // Nothing changes unless the id exists and CheckIsMoneyEnought passes. The list
            // update, save and money deduction then happen together. The selection view is
            // refreshed and the permit dialog is closed only if they currently exist.
            if(Tools.CheckIsMoneyEnought(permitCost,true))
            {
                UnlockList.Add(platformID);
                PlayerData.Instance.ActivePlatform = UnlockList;
                PlayerData.Instance.MinusPlayerMoney(permitCost);
                if(PlatformSelect.Instance)
                    PlatformSelect.Instance.UpdateSelections();
                if(DialogPermit.Instance)
                    DialogPermit.Instance.Close();
            }
        }
    }

    #endregion

    public string GetPlatformName(int id)
    {
        if (platformDict.ContainsKey(id))
            return platformDict[id].Name;

        // Ids outside the table, such as 0, name all platforms, in the current language.
        return ConfigSaveFile.Instance.IsChinese ? "所有" : "Every";
    }

}
