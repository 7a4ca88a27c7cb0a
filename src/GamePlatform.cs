/*
 * Carries one platform's data: its name in the chosen language, its development and permit costs,
 * and its market share per era, stored in ten-thousandths.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏平台
/// </summary>
public class GamePlatform
{
    public int id;
    public string name;
    public string nameEN;
    public string comName;      // 平台公司
    public string comNameEN;
    public int devCost;         // 开发费用
    public int permitCost;      // 许可证费用
    public string picPath;
    public List<int> occupancyList;     // 各时代的市场占有率(万分比)，0为尚未上市

    //只读 是否显示中文
    public string Name
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEN;
        }
    }

    /// <summary>
    /// 当前时代的市场占有率, e.g. 3000 gives 0.3
    /// </summary>
    public float Occupacity
    {
        get
        {
            // GetStage 从1开始计数
            int stage = Singleton<GamePlatformManager>.Instance.GetStage();
            // Stage 2 with occupancyList [0, 2500, 3000] gives 2500 / 10000 = 0.25; a stage past
            // the list's end throws.
            return occupancyList[stage - 1] / 10000f;
        }
    }
}
