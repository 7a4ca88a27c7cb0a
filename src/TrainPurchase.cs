/// <summary>
/// Holds an ability bonus of 5 each for code, design and art.
/// </summary>
public class TrainPurchase
{
    public static readonly int BuffCode = 5;
    public static readonly int BuffDesgin = 5;
    public static readonly int BuffArt = 5;
}
