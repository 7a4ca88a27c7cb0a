/*
 * Runs a ten-step tutorial whose progress is the count of finished steps, loaded from and saved to
 * PlayerData. Start builds the step table and opens the next tip at once unless that step waits
 * for a game event. Game code opens such a step by calling StartTutorial with the matching
 * ConditionType. Each tip shows after its wait time in a dialog whose confirm callback calls
 * FinishStep, which may open a screen, advances and saves the count, and queues the next
 * unconditional tip. AddHand and DeleteHand keep at most one pointing-hand object alive.
 */
using Framework.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : Singleton<TutorialManager>
{
    /// <summary>
    /// Values equal the step numbers they open, so StartTutorial(AfterRelease) only shows step 7,
    /// while None shows whatever step is next.
    /// </summary>
    public enum ConditionType
    {
        None = 0,
        Feature = 4,
        GameComplete = 5,
        AfterReview = 6,
        AfterRelease = 7,
        AfterSelect = 8,
        AfterResearch = 9,
        TwiceOpen = 10,
    }

    [SerializeField]
    PanelTutorial TutorialProty;
    [SerializeField]
    GameObject HandProty;

    /// <summary>
    /// The sample theme identifier.样品主题ID
    /// </summary>
    public const int SampleThemeID = 7;

    /// <summary>
    /// Number of finished steps, 0 to 10; the next step to show is tutorialStep + 1.
    /// </summary>
    private int tutorialStep;
    /// <summary>
    /// 是否解锁题材
    /// </summary>
    public bool isResearchUnlock => tutorialStep >= (int)ConditionType.AfterRelease;

    private GameObject CurrentHand;
    /// <summary>
    /// Maps step number to cell; keys run 1 to 10, and Count marks the end of the tutorial.
    /// </summary>
    private Dictionary<int, TutorialCell> tutorialDict = new Dictionary<int, TutorialCell>();

    #region 初始化
    void Start()
    {
        name = nameof(TutorialManager);
        ReadConfig();
        // Read after ReadConfig because CheckIsTutorialLeft compares against the table size and
        // looks up the next step.
        tutorialStep = Singleton<PlayerData>.Instance.TutorialStep;
        CheckIsTutorialLeft();
    }

    /// <summary>
    /// False once all ten steps are finished; set only by CheckIsTutorialLeft.
    /// </summary>
    public bool isTutorialLeft { get; private set; }
    /// <summary>
    /// True until step 9 has been finished.
    /// </summary>
    public bool isTechkTutorial => tutorialStep < (int)ConditionType.AfterResearch;

    /// <summary>
    /// 读取配置
    /// </summary>
    void ReadConfig()
    {
        var list = new List<TutorialCell>
        {
            new TutorialCell()
            {
                steps=1,
                descCN="欢迎来到游戏制作大师！\n你所建立的{0}工作室想要获得生存和成长，\n就必须研制出最畅销的游戏，赢得粉丝的亲睐和成为市场上的领跑者。",
                descEN = "Welcome to the game dev master!\nThe {0} studio you built wants to survive and grow\nand It is necessary to develop the best-selling game, win the fans' favor and become the market leader.",
                commandCN="知道了",
                commandEN="Got it",
                waitTime =1.5f,
            },
            new TutorialCell()
            {
                steps=2,
                descCN="在开始研制游戏之前，\n你必须考虑好选择什么样的题材，\n制作什么样的游戏类型。\n并且，选择好你的游戏研发技术。",
                descEN = "Before starting to develop games,\nYou must consider what kind of subject to choose and\nWhat kind of game type to make.\nAnd choose your game development technology.",
                commandCN="去研发游戏",
                commandEN="To develop game",
            },
            new TutorialCell()
            {
                steps=3,
                descCN="你的选项最初是有限的，一旦你获得了研发经验，\n你可以使用‘科技点’来解锁新的技术选项。",
                descEN="Your options are initially limited but once you have gained\nresearch and development experience,\nYou can use 'Technology Point' to unlock new technology options.",
                commandCN="知道了",
                commandEN = "Got it",
                waitTime = 1.5f,
            },
            new TutorialCell()
            {
                steps=4,
                descCN="解锁新的技术选项来研发新游戏这非常重要，\n你应该试着保存足够多的科技点，\n这样你将大大提高游戏的质量，\n但同时也会增加你的研发成本。",
                descEN="It's important to unlock new technology options to develop new games.\nYou should try to save enough Technology Point.\nIn this way you could greatly improve the quality of the game.\nBut it will also increase your research and development costs.",
                commandCN = "知道了",
                commandEN = "Got it",
                withCondition =true
            },
            new TutorialCell()
            {
                steps=5,
                descCN="你的第一个游戏已经研发完成，\n你可以按“发布游戏”将游戏发布到市场，\n我们很快就能看到各大媒体的评论了。",
                descEN="Your first game has been developed.\nYou can publish the game to the market by pressing \"Release\".\nWe will soon be able to see the comments of major media.",
                commandCN = "知道了",
                commandEN = "Got it",
                withCondition =true
            },
            new TutorialCell()
            {
                steps=6,
                descCN="游戏的评分高低会影响游戏的销售成绩，\n游戏中的缺陷和BUG同样也会影响到游戏的销售量，\n游戏缺陷和BUG可以通过研究新技术来慢慢改善。",
                descEN = "The rating of the game will affect the sales performance of the game.\nThe number of defects and the number of bugs in the game will also affect the sales of the game.",
                commandCN = "知道了",
                commandEN = "Got it",
                withCondition =true
            },
            new TutorialCell()
            {
                steps=7,
                descCN="第一款游戏的评论者反响一般，\n我们可以使用科技点去技术研发中心解锁新的游戏题材。",
                descEN="The reviewers of the first game responded were general.\nWe can use the Technology Point to unlock new game themes in the Technical research.",
                commandCN="去解锁",
                commandEN="To unlock",
                withCondition =true
            },
            new TutorialCell()
            {
                steps=8,
                descCN="解锁新的游戏主题需要花费科技点和成本。",
                descEN="Unlocking new game themes takes Technology Point and Cost.",
                 commandCN="知道了",
                commandEN="Got it" ,
                waitTime =1.0f,
                withCondition =true
            },
            new TutorialCell()
            {
                steps=9,
                descCN="研制更多游戏的同时，\n会逐步解锁技术研究中的各项技术，\n新技术的研究解锁会带来游戏品质的逐步提升。",
                descEN="While developing more games,\nyou will gradually unlock the various technologies in technical research.\nUnlocking the research of new technologies will bring about a gradual improvement in the quality of the games.",
                commandCN = "知道了",
                commandEN="Got it",
                waitTime =1.0f,
                withCondition =true
            },
            new TutorialCell()
            {
                steps=10,
                descCN="尝试开发不同主题与游戏类型组合的游戏，\n就可以获得小量的游戏加成。",
                descEN = "Try to develop games with a combination of different themes and game types.\nYou can get a small amount of game bonus. ",
                commandCN = "知道了",
                commandEN="Got it",
                waitTime =1.0f,
                withCondition =true
            },
        };
        foreach (var item in list)
        {
            // Add throws on a repeated step number, so each cell needs a unique steps value and
            // ReadConfig can run only once.
            tutorialDict.Add(item.steps, item);
        }
    }
    #endregion

    public TutorialCell GetTutorialInfo()
    {
        // Only valid while isTutorialLeft is true: after all ten steps the key 11 is absent and
        // the lookup throws.
        return tutorialDict[tutorialStep + 1];
    }

    #region 教学开始和完成
    /// <summary>
    /// 完成当前指引的回调
    /// </summary>
    public void FinishStep(int stepCount = 0)
    {
        // stepCount is the step just confirmed; steps 2 and 7 also open the development and theme
        // research screens their buttons name.
        if (stepCount == 2)
        {
            //现在能进入研发游戏界面了
            Singleton<DialogManager>.Instance.ShowDevelopGame();
        }
        else if (stepCount == 7)
        {
            Singleton<DialogManager>.Instance.ShowResearch(GameSKillType.Theme);
        }

        // The count advances by one whatever stepCount is, so a call with the default 0 still
        // moves the tutorial on.
        tutorialStep++;
        // If the new next step has no condition it is queued right away: finishing step 2 queues
        // step 3, while finishing step 3 waits because step 4 needs the Feature event.
        CheckIsTutorialLeft();
        Singleton<PlayerData>.Instance.TutorialStep = tutorialStep;
    }

    void CheckIsTutorialLeft()
    {
        // With ten cells, this turns false when tutorialStep reaches 10.
        isTutorialLeft = tutorialStep != tutorialDict.Count;
        // Only steps 1 to 3 lack withCondition, so only they start without a game event.
        if (isTutorialLeft && !GetTutorialInfo().withCondition)
            StartTutorial();
    }

    /// <summary>
    /// 开始当前指引
    /// </summary>
    public void StartTutorial(ConditionType type = ConditionType.None)
    {
        var info = GetTutorialInfo();
        // A type other than None must equal the next step's number; with tutorialStep 4,
        // GameComplete (5) opens step 5 and any other type is ignored.
        if (info.steps == (int)type || type == ConditionType.None)
            StartCoroutine(StartTutorialInTime());
    }

    /// <summary>
    /// 延迟开始弹出
    /// </summary>
    /// <returns></returns>
    IEnumerator StartTutorialInTime()
    {
        var info = GetTutorialInfo();
        // Delays the dialog by the cell's waitTime, e.g. 1.5 seconds for steps 1 and 3.
        yield return new WaitForSeconds(info.waitTime);

        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        string title = isChinese ? "新手引导" : "Tutorial";
        string content = string.Empty;
        // Only step 1 has a {0} placeholder, filled with the company name in the company-name
        // colour.
        if (info.steps == 1)
        {
            //角色的公司名称
            content = string.Format(info.Desc, Tools.Colored(ColorType.CompName, Singleton<PlayerData>.Instance.CurrentData.companyName));
        }
        else
        {
            content = info.Desc;
            // A #T marker in the text becomes an inline icon through a rich-text quad tag.
            if (content.Contains("#T"))
                content = content.Replace("#T", "<quad name=iconSC size=32 width=1 />");
        }
        // The confirm callback finishes the step captured in info, so FinishStep receives that
        // step's own number.
        Singleton<DialogManager>.Instance.ShowTipsTitle(title, content, () => Singleton<TutorialManager>.Instance.FinishStep(info.steps), info.Command);
    }
    #endregion

    #region 教学上手指
    public void AddHand(Transform parent)
    {
        // Removes any earlier hand first, so at most one hand exists at a time.
        DeleteHand();
        CurrentHand = Instantiate(HandProty, parent);
    }

    public void DeleteHand()
    {
        if (CurrentHand != null)
        {
            Destroy(CurrentHand);
            // Cleared so a later call finds nothing to destroy.
            CurrentHand = null;
        }
    }
    #endregion
}
