/*
 * Runs the timed development of the current game and its release sequence. Progress grows by one
 * point per tick of the game clock's second event. It is copied to PlayerData after each change,
 * so CheckIsDevelop can restore it after a restart. StartDevelop computes the required time and
 * opens the progress dialog. When progress reaches that time, FinishDevelop adds the market cost
 * and factor to the saved game and shows the finish dialog. GameRelease plays a timeline and waits
 * for ReadyToShowGameReview before it shows the review dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏开发管理（设计 开发）
/// </summary>
public class GameDevelopManager : Singleton<GameDevelopManager>
{
    public bool isDeveloping { get; private set; }
    public int totalCostTime { get; private set; }
    public int currentDevelopTime { get; private set; }

    [SerializeField]
    private Sprite[] PlatformIcons;

    private void Start()
    {
        name = "GameDevelopManager";
        GameTimeLoop.Instance.onSecondUpdate.AddListener(UpdateSecond);

        CheckIsDevelop();
    }

    /// <summary>
    /// 启动时检查是否在开发
    /// </summary>
    private void CheckIsDevelop()
    {
        // A saved game with a non-empty name counts as development in progress.
        isDeveloping = PlayerData.Instance.CurrentDevGame != null
            && !string.IsNullOrEmpty(PlayerData.Instance.CurrentDevGame.name);

        currentDevelopTime = PlayerData.Instance.CurrentDevGameTime;
        if (isDeveloping)
        {
            totalCostTime = PlayerData.Instance.CurrentDevGame.totalCostTime;

            // Saved progress at or past the total finishes at once, so the processing dialog is
            // shown only for unfinished work.
            CheckIsFinish();
           
            if (isDeveloping)
            {
                // Invoke finds the method by its name string, so renaming ShowProcessing means
                // changing this string too.
                Invoke("ShowProcessing", 0.2f);
            }
        }
    }

    private void ShowProcessing()
    {
        DialogManager.Instance.ShowProcessing(ProcessingType.Making,currentDevelopTime,totalCostTime);
    }

    /// <summary>
    /// 秒计时
    /// </summary>
    /// <param name="time"></param>
    private void UpdateSecond(GameTimeLoop.FormatTime time)
    {
        if (isDeveloping)
        { 
            // 1s开发1点
            currentDevelopTime++;
            PlayerData.Instance.CurrentDevGameTime = currentDevelopTime;
            CheckIsFinish();
        }
    }

    /// <summary>
    /// 看视频加速开发
    /// </summary>
    public void BoostWithVideo()
    {
        if (isDeveloping)
        {
            // The boost is clamped to one below the total, so it never finishes development by
            // itself. For example, a total of 100, progress of 90 and a boost of 30 gives 99, and
            // the next second tick reaches 100 and finishes.
            currentDevelopTime += ConstantData.DEV_GAME_BOOST_TIME;

            if (currentDevelopTime >= totalCostTime)
            {
                currentDevelopTime = totalCostTime - 1;
            }

            PlayerData.Instance.CurrentDevGameTime = currentDevelopTime;
        }
        
    }

    /// <summary>
    /// 检查是否开发完成
    /// </summary>
    private void CheckIsFinish()
    {
        if (currentDevelopTime >= totalCostTime)
        {
            FinishDevelop();
        }
    }

    /// <summary>
    /// 开发完成
    /// </summary>
    private void FinishDevelop()
    {
        isDeveloping = false;
        var develop = PlayerData.Instance.CurrentDevGame;
        develop.developCost += MarketManager.Instance.MarketConfig.CurCost;
        develop.MarketFactor = MarketManager.Instance.MarketConfig.CurFactor;

        PlayerData.Instance.CurrentDevGame = develop;
        // These counters reset here, so the next StartDevelop begins from zero.
        currentDevelopTime = 0;
        totalCostTime = 0;

        Invoke("ShowCurrentGameReady",0.2f);
    }

    public void ShowCurrentGameReady()
    {
        DialogManager.Instance.ShowGameFinish(PlayerData.Instance.CurrentDevGame);
    }

    /// <summary>
    /// 游戏开始设计 - 调用此法
    /// </summary>
    /// <param name="develop"></param>
    public void StartDevelop(GameDevelop develop)
    {
        totalCostTime = GetTotalCostTime(develop);

        isDeveloping = true;

        // The total is stored on the game so that CheckIsDevelop can restore it after a restart.
        develop.totalCostTime = totalCostTime;
        PlayerData.Instance.CurrentDevGame = develop;

        PlayerData.Instance.MinusPlayerMoney(develop.developCost);

        DialogManager.Instance.ShowProcessing(ProcessingType.Making, 0f, totalCostTime);

        SponsoredManager.Instance.StartCheckSponsore(develop.totalCostTime);
        MarketManager.Instance.StartDevelopGame();
    }

    /// <summary>
    /// 获取总需要时间
    /// </summary>
    /// <param name="develop"></param>
    /// <returns></returns>
    private int GetTotalCostTime(GameDevelop develop)
    {
        int baseTime = ConstantData.DEV_GAME_BASE_TIME;
        int stuffCode = 0;
        // 获取员工编码时间因子
        foreach (var stuff in PlayerData.Instance.CurrentData.stuffList)
        {
            stuffCode += stuff.codeAbility;
        }
        // 计算出额外时间
        int extraTime = (int)(develop.ExtraTime * (1 - stuffCode / 8f / 200.0f)); 

        // 使用加速卡
        if (PlayerData.Instance.CurrentData.boostCardLeftTime > 0)
        {
            // An active boost card halves both parts with integer division, so odd values lose
            // their remainder.
            baseTime /= 2;
            extraTime /= 2;
        }
        // 加起来
        int time = extraTime + baseTime;
        time = time > ConstantData.DEV_GAME_MIN_TIME ? time : ConstantData.DEV_GAME_MIN_TIME;

        return time;
    }

    public Sprite GetPlatformIcon(int id)
    {
        // Platform ids start at 1, while the array starts at 0.
        return PlatformIcons[id - 1];
    }

    public void GameRelease(GameDevelop develop)
    {
        StartCoroutine( GameRelaseTime(develop));
    }

    bool isReadyToShowGameReview = true;

    public void ReadyToShowGameReview()
    {
        isReadyToShowGameReview = true;
    }

    IEnumerator GameRelaseTime(GameDevelop develop)
    {
        yield return new WaitForSeconds(0.1f);

        if(HistoryManager.Instance.historyDict.Count == 0)
        {
            // The flag is cleared before the timeline starts. The loop below then polls once per
            // frame until ReadyToShowGameReview sets the flag again, and without that call the
            // review never appears. An empty history picks the first-release timeline.
            isReadyToShowGameReview = false;
            Timeline.Instance.ShowFirstRelease(develop.name);
        }
        else
        {
            isReadyToShowGameReview = false;
            Timeline.Instance.ShowGameRelease(develop.name);
        }

        while (!isReadyToShowGameReview)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1.5f);
        DialogManager.Instance.ShowGameReview(develop);
    }

}
