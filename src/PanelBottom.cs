/*
 * Bottom bar that shows date, money, tech points and fans and opens each feature. Start wires
 * every button through InitButton, subscribes to PlayerData's change events and GameTimeLoop's
 * tick, and draws the current values. Each tick rewrites the date and then, unless
 * isStopCheckButton is set, shows or hides feature buttons from Timeline, TutorialManager and
 * PlayerData state; Update separately keeps Develop disabled while a game is in development.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 底部栏：日期、资金、科技点、粉丝，以及各个功能的入口
/// </summary>
public class PanelBottom : Singleton<PanelBottom>
{
    [SerializeField]
    private Text txtDate;
    [SerializeField]
    private Text txtMoney;
    [SerializeField]
    private Text txtSC;
    [SerializeField]
    private Text txtFans;

    [SerializeField]
    private Button BtnDevelop;
    [SerializeField]
    private Button BtnResearch;
    [SerializeField]
    public Button BtnHire;
    [SerializeField]
    public Button BtnTrain;
    [SerializeField]
    public Button BtnPlace;
    [SerializeField]
    public Button BtnPromotion;
    [SerializeField]
    public Button BtnRank;
    [SerializeField]
    public Button BtnBet;
    [SerializeField]
    public Button BtnLottery;
    [SerializeField]
    public Button BtnArchieve;
    [SerializeField]
    private Button BtnShop;
    [SerializeField]
    private Button BtnNews;

    [SerializeField]
    private PanelMarket MarketProty;
    [SerializeField]
    private DialogBet BetProty;
    [SerializeField]
    private DialogLottery LotteryProty;
    [SerializeField]
    private DialogArchievement ArchieveProty;
    [SerializeField]
    private DialogShop ShopProty;

    /// <summary>
    /// 解锁动画期间不检查按钮
    /// </summary>
    public bool isStopCheckButton;

    void Start()
    {
        // Each label comes from the button's ButtonName component, so every button passed here
        // must carry one.
        InitButton(BtnDevelop, "研发游戏", "Develop", () => Singleton<DialogManager>.Instance.ShowDevelopGame());
        // The research dialog is opened with GameSKillType.Theme passed as its type.
        InitButton(BtnResearch, "技术研究", "Research", () => Singleton<DialogManager>.Instance.ShowResearch(GameSKillType.Theme));
        InitButton(BtnHire, "招聘", "Hire", () => Singleton<DialogManager>.Instance.ShowHireStuff());
        InitButton(BtnTrain, "培训", "Train", () => Singleton<DialogManager>.Instance.ShowTrainning());
        InitButton(BtnPlace, "办公室", "Office", () => Singleton<DialogManager>.Instance.ShowWorkPlace());
        InitButton(BtnPromotion, "市场营销", "Marketing", () => Singleton<DialogManager>.Instance.Open(MarketProty));
        InitButton(BtnRank, "明星工作室", "Star studios", () => Singleton<DialogManager>.Instance.ShowRank());
        InitButton(BtnBet, "科技投注站", "Betting", () => Singleton<DialogManager>.Instance.Open(BetProty));
        InitButton(BtnLottery, "幸运转盘", "Lottery", () => Singleton<DialogManager>.Instance.Open(LotteryProty));
        InitButton(BtnArchieve, "成就", "Achievements", () => Singleton<DialogManager>.Instance.Open(ArchieveProty));
        InitButton(BtnShop, "商店", "Shop", () => Singleton<DialogManager>.Instance.Open(ShopProty));
        InitButton(BtnNews, "新闻", "News", () => Singleton<IndustryTrendManager>.Instance.ShowLastNews());

        var player = Singleton<PlayerData>.Instance;
        player.onMoneyChange.AddListener(UpdateMoney);
        player.onSCPointChange.AddListener(UpdateSC);
        player.onFansChange.AddListener(UpdateFans);
        // Listeners only fire on later changes, so the current values are drawn once here.
        UpdateMoney(player.CurrentData.currentMoney);
        UpdateSC(player.CurrentData.currentSC);
        UpdateFans(player.CurrentData.currentFan);

        Singleton<GameTimeLoop>.Instance.onTimeUpdate.AddListener(UpdateStatus);
        // Running the handler once now sets the date and button visibility before the first tick
        // arrives.
        UpdateStatus(Singleton<GameTimeLoop>.Instance.CurrentTime);
    }

    void InitButton(Button button, string nameCN, string nameEN, UnityEngine.Events.UnityAction action)
    {
        button.GetComponent<ButtonName>().SetButtonName(nameCN, nameEN);
        // Every click plays the click sound before the action runs.
        button.onClick.AddListener(() =>
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();
            action();
        });
    }

    /// <summary>
    /// Set every frame, so Develop follows isDeveloping within a frame of any change.
    /// </summary>
    void Update()
    {
        // 研发中不能再开新游戏
        BtnDevelop.interactable = !Singleton<GameDevelopManager>.Instance.isDeveloping;
    }

    void UpdateMoney(long money)
    {
        // Goes through Tools.FormatMoney with no decimals, so 3000 shows as 3K.
        txtMoney.text = Tools.FormatMoney(money);
    }

    void UpdateSC(int point)
    {
        txtSC.text = point.ToString();
    }

    void UpdateFans(long fans)
    {
        // 1234567 fans show as 1,234,567.
        txtFans.text = Tools.FormatComma((int)fans, 3);
    }

    public void UpdateStatus(GameTimeLoop.FormatTime time)
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        // Year 2, month 3, week 1 gives "Year 2 Month 3 Week 1" or 第2年3月第1周.
        txtDate.text = string.Format(isChinese ? "第{0}年{1}月第{2}周" : "Year {0} Month {1} Week {2}", time.year, time.month, time.week);

        // Returning here still leaves the date above updated.
        if (isStopCheckButton)
        {
            return;
        }

        // Develop, Shop and News are never shown or hidden by this method.
        var timeline = Singleton<Timeline>.Instance;
        var tutorial = Singleton<TutorialManager>.Instance;
        // Research shows once no tutorial is left or, during it, once research is unlocked.
        BtnResearch.gameObject.SetActive(!tutorial.isTutorialLeft || tutorial.isResearchUnlock);
        // Hire and Office share one condition: any positive workUnlockStop.
        BtnHire.gameObject.SetActive(timeline.workUnlockStop > 0);
        BtnPlace.gameObject.SetActive(timeline.workUnlockStop > 0);
        BtnPromotion.gameObject.SetActive(timeline.isPromotionActive);
        BtnRank.gameObject.SetActive(timeline.isStarRankActive);
        BtnTrain.gameObject.SetActive(timeline.isTranningActive);
        BtnBet.gameObject.SetActive(timeline.IsBetUnlock);
        BtnLottery.gameObject.SetActive(timeline.IsLotteryUnlock);
        BtnArchieve.gameObject.SetActive(Singleton<PlayerData>.Instance.IsArchieveUnlockEver());
    }
}
