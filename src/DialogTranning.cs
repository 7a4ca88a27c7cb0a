/*
 * Runs the employee-training dialog. It builds a column of employee cards from the player's staff
 * list and a row of lesson groups, one per training type. It tracks which employee and which
 * lesson are selected, and shows the lesson's money and SC cost with a train button that is
 * enabled only when both can be paid. Selecting an employee refreshes which lesson in each group
 * is available, based on that employee's Train levels. A separate purchase panel offers the course
 * that raises all employees, through the shop, through an unlock panel, or for SC points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogTranning : Singleton<DialogTranning>
{
    [SerializeField]
    Text txtTitle;
    [SerializeField]
    SlideablePanel PanelStuff;
    [SerializeField]
    TrainningStuffProty StuffProty;
    [SerializeField]
    SlideablePanel PanelLesson;
    [SerializeField]
    TrainLessonProty LessonProty;
    [SerializeField]
    GameObject PanelCost;
    [SerializeField]
    Text descCost;
    [SerializeField]
    Text txtCost;
    [SerializeField]
    Text txtSCPoint;
    [SerializeField]
    Button BtnTrain;
    [SerializeField]
    SpecialText txtTrain;
    [SerializeField]
    GameObject PanelPurchase;
    [SerializeField]
    Text txtPurchaseTitle;
    [SerializeField]
    SpecialText txtDesc1;
    [SerializeField]
    Text txtDesc2;
    [SerializeField]
    Text txtDesc3;
    [SerializeField]
    Button BtnPurchase;
    [SerializeField]
    SpecialText txtPrice;
    [SerializeField]
    SpecialText txtMark;
    [SerializeField]
    Color ColorNormal;
    [SerializeField]
    Color ColorFobbid;
    [SerializeField]
    Transform UnlockPos;
    [SerializeField]
    GameObject txtPurchaseNormal;

    /// <summary>
    /// Card of the employee whose lessons are shown; it is null until a card is selected, and stays
    /// null when the staff list is empty.
    /// </summary>
    TrainningStuffProty CurrentStuff;
    /// <summary>
    /// Last clicked lesson button. OnClickTrainning reads it, which works because the train button
    /// is only enabled from SelectLesson.
    /// </summary>
    SubLessonProty CurrentLesson;
    /// <summary>
    /// Employee id to preselect; 0 means none, so the first card is picked instead.
    /// </summary>
    int SelectStuffID;
    UnlockPanel CurUnlockPanel;
    /// <summary>
    /// Filled once by InitLesson with one group per entry in TrainTypes; UpdateLessonLevel looks up
    /// each of those types here.
    /// </summary>
    Dictionary<TrainType, TrainLessonProty> lessonDict = new Dictionary<TrainType, TrainLessonProty>();
    readonly TrainType[] TrainTypes = { TrainType.Code, TrainType.Art, TrainType.Design };

    /// <summary>
    /// The order is needed: InitLesson fills lessonDict before InitStuffList auto-clicks a card,
    /// whose handler calls UpdateLessonLevel. The later UpdateLessonLevel call repeats that
    /// refresh, and it does nothing if no card was selected.
    /// </summary>
    void Start()
    {
        Singleton<HackCheck>.Instance.Check();
        InitUI();
        InitLesson();
        InitStuffList();
        UpdateLessonLevel();
        InitPurchase();
    }

    /// <summary>
    /// Only takes effect if called before Start runs, because InitStuffList reads SelectStuffID
    /// during Start.
    /// </summary>
    public void InitWithStuffID(int stuffID)
    {
        SelectStuffID = stuffID;
    }

    void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "员工培训" : "Employee training";
        txtTitle.fontSize = isChinese ? 52 : 48;
        BtnTrain.onClick.AddListener(OnClickTrainning);
        BtnPurchase.onClick.AddListener(OnClickPurchase);
        descCost.text = isChinese ? "成本:" : "Cost:";
        txtCost.text = string.Empty;
        txtSCPoint.text = string.Empty;
        PanelCost.SetActive(false);
        txtTrain.text = isChinese ? "培训" : "Training";
    }

    void InitStuffList()
    {
        List<Stuff> stuffs = Singleton<PlayerData>.Instance.CurrentData.stuffList;
        bool hasSelect = SelectStuffID != 0;
        for (int i = 0; i < stuffs.Count; i++)
        {
            Stuff stuff = stuffs[i];
            TrainningStuffProty proty = Instantiate(StuffProty, PanelStuff.transform);
            proty.gameObject.SetActive(true);
            proty.InitWithInfo(stuff);
            proty.transform.SetSiblingIndex(i);
            // Each card's button already has the card's own Select listener from InitWithInfo, so
            // a click first marks the card and then this handler swaps the dialog's selection.
            proty.GetComponent<Button>().onClick.AddListener(() => OnSelectStuff(proty));
            // With a preselected id, only the matching card is clicked; without one, only the card
            // at index 0. Invoking the button runs the same listeners as a real click.
            if (hasSelect)
            {
                if (stuff.id == SelectStuffID)
                {
                    proty.GetComponent<Button>().onClick.Invoke();
                }
            }
            else if (i == 0)
            {
                proty.GetComponent<Button>().onClick.Invoke();
            }
        }
        StartCoroutine(UpdateStuffSize(stuffs.Count));
    }

    IEnumerator UpdateStuffSize(int count)
    {
        // Waits 0.1 s of scaled game time before resizing the panel to fit count cards.
        yield return new WaitForSeconds(0.1f);
        PanelStuff.UpdateVerticalSize(count);
    }

    void OnSelectStuff(TrainningStuffProty stuff)
    {
        // Click audio and unselecting apply only when replacing an earlier selection, so the
        // automatic first selection is silent here.
        if (CurrentStuff != null)
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();
            CurrentStuff.UnSelect();
        }
        CurrentStuff = stuff;
        UpdateLessonLevel();
    }

    void InitLesson()
    {
        foreach (TrainType type in TrainTypes)
        {
            TrainLessonProty lesson = Instantiate(LessonProty, PanelLesson.transform);
            lesson.gameObject.SetActive(true);
            lesson.InitWithType(type);
            lessonDict.Add(type, lesson);
        }
        StartCoroutine(UpdateLessonSize(TrainTypes.Length));
    }

    void UpdateLessonLevel()
    {
        if (CurrentStuff == null)
        {
            return;
        }
        // Train holds one level per type, read at index (int)type; a Code level of 1, for example,
        // leaves only the second Code lesson clickable. Hiding PanelCost clears the cost shown for
        // an earlier lesson.
        List<int> trainLevels = CurrentStuff.mInfo.Train;
        foreach (TrainType type in TrainTypes)
        {
            TrainLessonProty lesson = lessonDict[type];
            lesson.UpdateTrainningLevel(trainLevels[(int)type]);
        }
        PanelCost.SetActive(false);
    }

    /// <summary>
    /// Called by a lesson button after it has marked itself selected; the previous lesson is
    /// released first so that only one stays marked.
    /// </summary>
    public void SelectLesson(SubLessonProty btn)
    {
        if (CurrentLesson != null)
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();
            CurrentLesson.UnSelect(false);
        }
        CurrentLesson = btn;
        TrainLesson info = btn.mInfo;
        PanelCost.SetActive(true);
        txtCost.text = Tools.FormatMoney(info.costMoney, 0, false);
        txtSCPoint.text = info.costSC.ToString();
        // Each cost label turns ColorFobbid when its resource falls short, and training also needs
        // a selected employee and HackCheck's isHacked to be false. Example: costMoney 1000000
        // with enough money but 30 SC against costSC 50 leaves the money label normal, turns the
        // SC label forbidden and disables the button.
        bool isMoneyEnough = Tools.CheckIsMoneyEnought(info.costMoney, true);
        bool isSCEnough = Singleton<PlayerData>.Instance.CurrentData.currentSC >= info.costSC;
        bool canTrain = isMoneyEnough && isSCEnough && CurrentStuff != null && !Singleton<HackCheck>.Instance.isHacked;
        txtCost.color = isMoneyEnough ? ColorNormal : ColorFobbid;
        txtSCPoint.color = isSCEnough ? ColorNormal : ColorFobbid;
        BtnTrain.interactable = canTrain;
    }

    IEnumerator UpdateLessonSize(int count)
    {
        yield return new WaitForSeconds(0.1f);
        PanelLesson.UpdateHorizontalSize(count, true);
    }

    /// <summary>
    /// Passes the selected employee's id and lesson to TrainningManager, which deducts the cost,
    /// and then closes the dialog.
    /// </summary>
    void OnClickTrainning()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<TrainningManager>.Instance.StartTrainning(CurrentStuff.mInfo.id, CurrentLesson.mInfo);
        Destroy(gameObject);
    }

    /// <summary>
    /// Three states: if already unlocked, it shows Bought with the button disabled; if
    /// IS_ALLOW_PURCHASE is set, it shows the shop item's price; otherwise CheckStatus chooses
    /// between the unlock panel and the SC-point purchase.
    /// </summary>
    void InitPurchase()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtPurchaseTitle.text = isChinese ? "创新设计课程" : "Innovative design course";
        txtDesc1.text = isChinese ? "解放思想" : "Emancipate the mind";
        txtDesc2.text = isChinese ? "提升全体员工工作能力" : "Improve all employees";
        // The +5 figures here are literal text and do not read the TrainPurchase constants.
        txtDesc3.text = isChinese ? "编程能力 +5\n美术设计能力+5\n产品设计能力+5" : "Programming ability +5\nArt design ability +5\nProduct design capability +5";
        if (Singleton<PlayerData>.Instance.isUnlockTrainning)
        {
            txtPrice.text = isChinese ? "已购买" : "Bought";
            txtMark.text = string.Empty;
            BtnPurchase.interactable = false;
        }
        else if (ConstantData.IS_ALLOW_PURCHASE)
        {
            txtPurchaseNormal.SetActive(false);
            PurchaseItem item = Singleton<ShopManager>.Instance.GetItemInfo(ShopManager.TrainningPurchaseID);
            Tools.FormatMoneyUI(txtPrice, txtMark, item.Price);
            BtnPurchase.interactable = true;
        }
        else
        {
            CheckStatus();
        }
    }

    void OnClickPurchase()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // Mirrors InitPurchase: it uses the shop when purchases are allowed, and PlayerData's own
        // purchase otherwise.
        if (ConstantData.IS_ALLOW_PURCHASE)
        {
            Singleton<ShopManager>.Instance.PurchaseShopItem(ShopManager.TrainningPurchaseID);
        }
        else
        {
            Singleton<PlayerData>.Instance.PurchaseTranning();
        }
    }

    public void OnClickClose()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Destroy(gameObject);
    }

    /// <summary>
    /// Also registered as the unlock panel's onUpdateState listener, so it reruns whenever that
    /// panel reports a change.
    /// </summary>
    void CheckStatus()
    {
        if (Singleton<LiverpoorManager>.Instance.isTrainUnlock)
        {
            InitFinishLiver();
        }
        else
        {
            InitLiverPart();
        }
    }

    /// <summary>
    /// Hides the purchase button while the course is locked. The unlock panel is created once under
    /// UnlockPos, and later calls only ask it to recheck progress.
    /// </summary>
    void InitLiverPart()
    {
        BtnPurchase.gameObject.SetActive(false);
        if (CurUnlockPanel != null)
        {
            CurUnlockPanel.CheckProgress();
        }
        else
        {
            CurUnlockPanel = Instantiate(Singleton<LiverpoorManager>.Instance.UnlockProty, UnlockPos);
            CurUnlockPanel.StartWithUnlockType(VideoType.Train);
            CurUnlockPanel.onUpdateState.AddListener(CheckStatus);
        }
    }

    /// <summary>
    /// Removes the unlock panel once unlocking is done and swaps the price labels for a fixed 300
    /// label. The button is enabled only with at least 300 current SC, so 299 leaves it disabled.
    /// </summary>
    void InitFinishLiver()
    {
        if (CurUnlockPanel)
        {
            Destroy(CurUnlockPanel.gameObject);
            CurUnlockPanel = null;
        }
        BtnPurchase.gameObject.SetActive(true);
        BtnPurchase.interactable = Singleton<PlayerData>.Instance.CurrentData.currentSC >= 300;
        txtPurchaseNormal.SetActive(true);
        txtPurchaseNormal.GetComponentInChildren<Text>().text = 300.ToString();
        txtMark.gameObject.SetActive(false);
        txtPrice.gameObject.SetActive(false);
    }
}
