/*
 * Drives the one active research. StartResearching records it in PlayerData and charges its cost.
 * Each GameTimeLoop second update then adds one to its progress and writes it back, and reaching
 * ResearchTime hands completion to PlayerData.FinishCurResearch. Progress lives in PlayerData, so
 * Start resumes a research saved earlier.
 */
using UnityEngine;

public class ResearchManager : Singleton<ResearchManager> {
    /// <summary>
    /// The number of progress units needed to finish; for example, saved progress of 16 or more
    /// completes at once on Start.
    /// </summary>
    public static readonly int ResearchTime = 16;
    public bool isResearching {get; private set;}

    PlayerData.ResearchInfo ResearchInfo;

    private void Start()
    {
        name = "ResearchManager";
        Singleton<GameTimeLoop>.Instance.onSecondUpdate.AddListener(UpdateSecond);

        //讀取目前是否正在研究
        CheckIsResearching();
    }

    


    /// <summary>
    /// The second isResearching check is needed because CheckIsFinish may complete a saved
    /// research, in which case no progress dialog opens.
    /// </summary>
    void CheckIsResearching()
    {
        ResearchInfo = Singleton<PlayerData>.Instance.CurResearchInfo;
        isResearching = ResearchInfo != null;

        //若有研究項目
        if (isResearching)
        {

            CheckIsFinish();
            if (isResearching)
            {
                //開啟研究對話框
                Singleton<DialogManager>.Instance.ShowProcessing(ProcessingType.Researching,
                ResearchInfo.researchTime, ResearchTime);
            }

            
        }
    }

    void UpdateSecond(GameTimeLoop.FormatTime time)
    {
        if (isResearching)
        {
            // Adds one unit per second update and stores it right away, so a reload resumes from
            // here.
            ResearchInfo.researchTime += 1;
            Singleton<PlayerData>.Instance.CurResearchInfo = ResearchInfo;
            CheckIsFinish();
        }
    }

    void CheckIsFinish()
    {
        if (ResearchInfo.researchTime >= ResearchTime)
        {


            FinishResearching();
        }
    }

    void FinishResearching()
    {
        // State is cleared before FinishCurResearch, so later ticks stop counting.
        isResearching = false;
        ResearchInfo = null;
        Singleton<PlayerData>.Instance.FinishCurResearch();
        if (Singleton<TutorialManager>.Instance.isTutorialLeft) {
            Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.AfterResearch);
        }
    }

    
    /// <summary>
    /// Starting while another research runs replaces it. The research is recorded before money and
    /// SC are charged, and MinusPlayerMoney may open the bankruptcy dialog. The progress dialog
    /// starts at 0 of ResearchTime.
    /// </summary>
    public void StartResearching(GameSKillType type, int id)
    {
        Skill skillInfo = GameSkillManager.Instance.GetVerySkillInfo(type, id);
        
        ResearchInfo = new PlayerData.ResearchInfo
        {
            type = type,
            id = id,
            researchTime = 0
        };
        Singleton<PlayerData>.Instance.CurResearchInfo = ResearchInfo;
        isResearching = true;

        Singleton<PlayerData>.Instance.MinusPlayerMoney(skillInfo.costMoney);
        Singleton<PlayerData>.Instance.MinusSCPoint(skillInfo.costSC);

        //開啟研究對話框
        Singleton<DialogManager>.Instance.ShowProcessing(ProcessingType.Researching, 0, ResearchTime);



    }






}
