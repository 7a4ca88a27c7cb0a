/// <summary>
/// 培训类型
/// Code, Art and Design index a staff member's lesson levels ("0|0|0"); Money is the one-time company course.
/// </summary>
public enum TrainType
{
    Code = 0,
    Art = 1,
    Design = 2,
    Money = 3,
}
