using UnityEngine;

/// <summary>
/// 赞助管理：游戏开始研发时检查是否有赞助
/// No sponsor is on offer in this version, so the check finds none.
/// </summary>
public class SponsoredManager : Singleton<SponsoredManager>
{
    void Start()
    {
        name = "SponsoredManager";
    }

    public void StartCheckSponsore(int totalCostTime)
    {
    }
}
