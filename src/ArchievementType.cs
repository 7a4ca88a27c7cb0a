/// <summary>
/// 成就类型
/// Sales to Value are the tabs 0..4 of the achievement dialog; Special is listed under the Fans tab.
/// </summary>
public enum ArchievementType
{
    Sales = 0,
    Wealth = 1,
    Comment = 2,
    Fans = 3,
    Value = 4,
    Special = 5,
}
