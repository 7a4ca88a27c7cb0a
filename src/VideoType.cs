/// <summary>
/// 激励视频的用途
/// </summary>
public enum VideoType
{
    None,
    Boost,      // 加速研发
    Bet,        // 解锁投注位
    FreeSkill,  // 免费技术
    Lottery,    // 抽奖
    Hire,       // 免费招聘
    Office,     // 海景办公楼
    Market,     // 电竞广告
    Train,      // 创新设计课程
}
