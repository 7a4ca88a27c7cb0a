/*
 * Keeps one prefab reference per dialog. Each dialog is opened by cloning its prefab as a child of
 * this object, and the arguments are passed straight to the clone's init method. Because every
 * dialog lives under this transform, RemoveAllDialog can clear them all by walking its children.
 * The Show methods differ only in which prefab they clone and which init they call. The tips
 * variants also reach into the clone's DialogBase to show or hide its close button.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 对话框管理器
/// 随全局管理器常驻，按预制体打开各个对话框，并把参数交给它们
/// Each init runs right after the dialog is made, before its Start.
/// </summary>
public class DialogManager : Singleton<DialogManager>
{
    [SerializeField]
    private CreateDialog CreateFileProty;
    [SerializeField]
    private DialogSetting SettingProty;
    [SerializeField]
    private DevelopGame DevelopGameProty;
    [SerializeField]
    private DialogProcessing ProcessingProty;
    [SerializeField]
    private DialogFinishMaking GameFinishProty;
    [SerializeField]
    private DialogHint HintProty;
    [SerializeField]
    private GameReviews GameReviewProty;
    [SerializeField]
    private DialogConfirm ConfirmProty;
    [SerializeField]
    private DialogFlash FlashProty;
    [SerializeField]
    private StuffHireManager HireStuffProty;
    [SerializeField]
    private DialogFireConfirm FireConfirmProty;
    [SerializeField]
    private DialogFireEmployee FireEmployeeProty;
    [SerializeField]
    private DialogRaiseMark2 RaiseProty;
    [SerializeField]
    private DialogTranning TrainningProty;
    [SerializeField]
    private PanelResearch ResearchProty;
    [SerializeField]
    private PanelWorkPlace WorkPlaceProty;
    [SerializeField]
    private DialogGetItem GetItemProty;
    [SerializeField]
    private DialogBankruptNew BankruptProty;
    [SerializeField]
    private PanelNews NewsProty;
    [SerializeField]
    private PanelArchieve ArchieveProty;
    [SerializeField]
    private DialogRank RankProty;
    [SerializeField]
    private FinaleDesu FinaleProty;

    private void Start()
    {
        name = "DialogManager";
    }

    /// <summary>
    /// 打开一个对话框
    /// </summary>
    public T Open<T>(T proty) where T : Component
    {
        // Instantiate returns the clone's component of the same type as the prefab, so callers can
        // chain an init call onto it. Parenting the clone to this transform is what lets
        // RemoveAllDialog find it.
        return Instantiate(proty, transform);
    }

    /// <summary>
    /// Destroy waits until the end of the frame, so childCount and the child indexes do not shift
    /// during the loop, and each child present when it starts is removed.
    /// </summary>
    public void RemoveAllDialog(bool isAll)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    public void ShowCreateFile()
    {
        Open(CreateFileProty);
    }

    public void ShowSetting()
    {
        Open(SettingProty);
    }

    public void ShowDevelopGame()
    {
        Open(DevelopGameProty);
    }

    public void ShowProcessing(ProcessingType type, float current, float total)
    {
        Open(ProcessingProty).InitWithInfo(type, current, total);
    }

    public void ShowGameFinish(GameDevelop develop)
    {
        Open(GameFinishProty).InitWithGameInfo(develop);
    }

    public void ShowGameReview(GameDevelop develop)
    {
        Open(GameReviewProty).InitWithGameRelease(develop);
    }

    public void ShowHint(string content, bool isReady)
    {
        Open(HintProty).ShowHint(content, isReady);
    }

    /// <summary>
    /// Uses the same hint prefab as the overload above but goes through ShowUnlockTips. If no title
    /// is given, an empty string is passed.
    /// </summary>
    public void ShowHint(string content, string confirm, UnityAction action, string title = "")
    {
        Open(HintProty).ShowUnlockTips(content, confirm, action, title);
    }

    /// <summary>
    /// 提示框 (isNotice: a notice has no close button, only its confirm closes it)
    /// </summary>
    public void ShowTips(string content, string confirm, UnityAction action, string title, bool isNotice)
    {
        // Only reorders the arguments to match ShowTipsTitle.
        ShowTipsTitle(title, content, action, confirm, isNotice);
    }

    public void ShowTipsTitle(string title, string content, UnityAction action, string confirm, bool isNotice = false)
    {
        var hint = Open(HintProty);
        hint.ShowUnlockTips(content, confirm, action, title);
        // Reads the DialogBase on the cloned hint, so the hint prefab must carry one. For a notice
        // the close button is hidden; otherwise it stays visible.
        hint.GetComponent<DialogBase>().btnClose.gameObject.SetActive(!isNotice);
    }

    public void ShowConfirm(string title, string content, UnityAction action, string confirm, string cancel)
    {
        Open(ConfirmProty).InitWithInfo(title, content, action, confirm, cancel);
    }

    public void ShowFlash(string content)
    {
        Open(FlashProty).ShowFlash(content);
    }

    public void ShowHireStuff()
    {
        Open(HireStuffProty);
    }

    public void ShowFireConfirm(int stuffID)
    {
        Open(FireConfirmProty).InitWithParam(stuffID);
    }

    public void ShowFireEmployee(int stuffID)
    {
        Open(FireEmployeeProty).InitWithID(stuffID);
    }

    public void ShowRaiseMark2()
    {
        Open(RaiseProty);
    }

    /// <summary>
    /// With no argument, stuffID 0 is handed to the training dialog.
    /// </summary>
    public void ShowTrainning(int stuffID = 0)
    {
        Open(TrainningProty).InitWithStuffID(stuffID);
    }

    public void ShowResearch(GameSKillType type)
    {
        Open(ResearchProty).StartWith(type);
    }

    public void ShowWorkPlace()
    {
        Open(WorkPlaceProty);
    }

    public void ShowGetItem(Sprite icon, string itemName)
    {
        Open(GetItemProty).InitWithInfo(icon, itemName);
    }

    public void ShowBankrupt()
    {
        Open(BankruptProty);
    }

    public void ShowNewsPanel(string content)
    {
        Open(NewsProty).InitWithInfo(content);
    }

    public void ShowArhieveDialog(Archievement info)
    {
        Open(ArchieveProty).InitWithInfo(info);
    }

    public void ShowRank()
    {
        Open(RankProty);
    }

    public void ShowFinale()
    {
        Open(FinaleProty);
    }
}
