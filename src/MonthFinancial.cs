/// <summary>
/// 月度收支
/// </summary>
[System.Serializable]
public class MonthFinancial
{
    public int profit;
    public int loss;
}
