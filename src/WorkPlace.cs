using UnityEngine;

/// <summary>
/// 工作地点数据
/// </summary>
public class WorkPlace
{
    public int id;

    /// <summary>
    /// 解锁金额
    /// </summary>
    public int unlockMoney;

    /// <summary>
    /// 解锁人气
    /// </summary>
    public int unlockSC;

    /// <summary>
    /// 维护金额 -- 需要每月扣除
    /// </summary>
    public int payment;

    public int maxStuff;

    /// <summary>
    /// 内购ID
    /// </summary>
    public int purchaseID;

    public string name;

    public string nameEN;


    public string Name { get { return ConfigSaveFile.Instance.IsChinese ? name : nameEN; } } 

}
