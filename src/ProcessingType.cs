/// <summary>
/// 进度窗口类型
/// </summary>
public enum ProcessingType
{
    Making,         // 游戏研发
    Researching,    // 技术研究
    Trainning,      // 员工培训
}
