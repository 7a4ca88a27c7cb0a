/// <summary>
/// 富文本颜色类型, see Tools.Colored
/// </summary>
public enum ColorType
{
    Money,
    CompName,
    GameName,
    SaleCount,
    Fobbiden,
}
