/// <summary>
/// Tracks the free and video draws left plus a cooldown, starts them from ConstantData values, and
/// saves and restores all three as one "|"-joined text.
/// </summary>
public class LotteryConfig
{
    public int LeftFreeTime;
    public int LeftVideoTime;
    public int CountDown;
    public LotteryConfig()
    {
        Reset();
    }

    public void Reset()
    {
        LeftFreeTime = ConstantData.LOTTERY_FREE_TIME;
        LeftVideoTime = ConstantData.LOTTERY_VIDEO_TIME;
        ResetCD();
    }

    public void ResetCD()
    {
        CountDown = ConstantData.LOTTERY_COUNTDOWN;
    }
    public void MinusCountDown()
    {
        CountDown--;
        // Stops at zero, so further ticks never go below it.
        CountDown = CountDown >= 0 ? CountDown : 0;
    }

    public string PersistedStr
    {
        get
        {
            return LeftFreeTime + "|" + LeftVideoTime + "|" + CountDown;
        }
        set
        {
            // Text without "|" leaves the current values unchanged.
            if(value.Contains("|"))
            {
                string[] sArray = value.Split('|');
                LeftFreeTime = int.Parse(sArray[0]);
                LeftVideoTime = int.Parse(sArray[1]);
                CountDown = int.Parse(sArray[2]);
            }
        }
    }
}
