/*
 * Runs the game clock as a count of weeks and raises events as it advances. Update adds up frame
 * time while the loop runs. Each time the total passes ConstantData.A_SEC it counts one tick, and
 * every REAL_TIME_WEEK ticks the clock moves one week. When the week wraps to 1, the month is
 * settled: costs are charged, income is reported and reset, and when the month also wraps to 1,
 * yearly events fire. StartWithTime must be called before anything advances, and PushIncom feeds
 * the month's income.
 */
using UnityEngine;

/// <summary>
/// 游戏时间循环脚本
/// 用于控制游戏内时间的流逝
/// 以天为单位增加或减少
/// 并延申相关事件
/// </summary>
public class GameTimeLoop : Singleton<GameTimeLoop>
{
    [System.Serializable]
    public class OnTimeUpdate : UnityEngine.Events.UnityEvent<FormatTime> { };

    [System.Serializable]
    public class EventListenerWithOutParam : UnityEngine.Events.UnityEvent { };

    [System.Serializable]
    public class OnGameLoopStop : UnityEngine.Events.UnityEvent<bool> { };

    [SerializeField]
    public OnTimeUpdate onTimeUpdate;
    public EventListenerWithOutParam onMonthUpdate;
    public OnGameLoopStop onGameLoopStop;
    public OnTimeUpdate onSecondUpdate;
    public FinancialUpdate onFinancialUpdate;
    public OnSalesUpdate onSalesUpdate;
    public EventListenerWithOutParam onWeekUpdate;
    public Event.EventWithOutParam onYearUpdate;

    [System.Serializable]
    public class FormatTime{
        /// <summary>
        /// Splits a week count into calendar parts, with 4 weeks to a month and 48 to a year. For
        /// example, 49 gives year 2, month 1 and week 2, since 49/4 is 12 and 12%12 is 0.
        /// </summary>
        public FormatTime(int time){
            mTime = time;

            year = time/48 + 1;
            month = time/4%12 +1;
            week = time%4 + 1;
        }
        public int year{get; private set;}
        public int month{get; private set;}
        public int week{get; private set;}
        public int mTime{get; private set;}
    }

    /// <summary>
    /// The absolute week count, which is the only stored form of the date; CurrentTime builds a new
    /// FormatTime from it on each read.
    /// </summary>
    private int mCurrentTime = 1;
    public FormatTime CurrentTime{
        get{
            return new FormatTime(mCurrentTime);
        }
    }
    public int CurrentTimeInInt{
        get{
            return mCurrentTime;
        }
    }

    public bool isLoopStart { get; private set; }
    public bool IsLoopStart{
        get{
            return isLoopStart;
        }
        // Only this setter raises onGameLoopStop; Start and StartWithTime write the backing
        // property directly, so they fire no stop event.
        set{
            isLoopStart = value;
            onGameLoopStop.Invoke(value);
        }
    }
    
    private float mTimeCount = 0.0f;
    private int mSecCount = 0;

    private int CurMonthInCome = 0;

    void Start()
    {
        name = "GameTimeLoop";
        isLoopStart = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isLoopStart)
        {
            mTimeCount += Time.deltaTime;

            // A strict greater-than check, and the reset to 0 drops any overshoot, so each tick
            // lasts a little longer than A_SEC.
            if (mTimeCount>ConstantData.A_SEC)
            {
                mTimeCount = 0;

                AddASec();
            }
        }
    }

    /// <summary>
    /// 开始时间循环
    /// </summary>
    /// <param name="time">Time</param>
    public void StartWithTime(int time = 1)
    {
        Debug.Log("StartWithTime:"+time);
        mCurrentTime = time;
        CurMonthInCome = PlayerData.Instance.CurMonthIncome;

        isLoopStart = true;

        onTimeUpdate.Invoke(CurrentTime);
    }

    private void AddASec()
    {
        mSecCount ++;
        onSecondUpdate.Invoke(CurrentTime);

        if ( mSecCount>=ConstantData.REAL_TIME_WEEK)
        {
            mSecCount = 0;

            NextWeek();
        }
    }

    private void NextWeek()
    {
        mCurrentTime ++;

        onTimeUpdate.Invoke(CurrentTime);
        onWeekUpdate.Invoke();

        // After the increment, week 1 means the new count is a multiple of 4. For example, 3
        // becomes 4, which closes a month.
        if (CurrentTime.week==1)
        {
            NextMonth();
        }
    }

    public void PushIncom(int money)
    {
        CurMonthInCome += money;
        PlayerData.Instance.CurMonthIncome = CurMonthInCome;
        PlayerData.Instance.AddCumulativeIncome(money);

        Singleton<ArchieveManager>.Instance.CheckSaleCount();
    }

    private void NextMonth()
    {
        // Profit is only the income gathered through PushIncom this month; the costs are not
        // netted out of it.
        int profit = CurMonthInCome;
        int loss = 0;

        // 计算收支
        loss += ConstantData.BASE_OUTCOME;
        loss += Singleton<WorkPlaceManager>.Instance.GetInfoWithID(PlayerData.Instance.CurrentData.workPlaceID).payment;
        loss += PlayerData.Instance.GetStuffPayment(true);
        // The summed loss is taken from the player's money before any listener is told about the
        // new month.
        PlayerData.Instance.MinusPlayerMoney(loss);

        onMonthUpdate.Invoke();

        // 更新财务
        onFinancialUpdate.Invoke(new MonthFinancial{
            profit = profit, loss = loss
        });
        // Cleared after the financial event so that listeners still get this month's figures;
        // PlayerData is kept in step.
        CurMonthInCome = 0;
        PlayerData.Instance.CurMonthIncome = 0;

        PlayerData.Instance.UpdateBoostTime();
        PlayerData.Instance.UpdateDoubleTime();
       
        // NOTE: 提高评级挑战
        if (CurrentTime.month == 1)
        {
            if(PlayerData.Instance.CurrentData.stuffList.Count > 0)
            {
                Singleton<DialogManager>.Instance.ShowRaiseMark2();
            }
            onYearUpdate.Invoke();
        }
    }
}
