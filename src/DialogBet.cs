/*
 * Builds the betting screen and keeps it in step with BettingManager. Start creates 58 bet areas
 * from two templates, picks the Chinese or English labels, subscribes to the manager's time, bet,
 * result and position events, and then refreshes every display once so the view is current before
 * any event fires. InitUI must run before those refreshes because it chooses which text objects
 * the countdown and last-win updates write to. ShowConfirm opens a PanelConfirm for a chosen area,
 * and that panel calls UpdateBetSucc when its bet is accepted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.PlayerLoop;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;
using Spine.Unity;
using Spine;
using LitJson;
using Doozy.Runtime.Signals;

public class DialogBet : Singleton<DialogBet>
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private GameObject CountDownCN;
    [SerializeField]
    private GameObject CountDownEN;
    [SerializeField]
    private Text txtCountDownCN;
    [SerializeField]
    private Text txtCountDownEN;

    [SerializeField]
    private GameObject LastCN;
    [SerializeField]
    private GameObject LastEN;
    [SerializeField]
    private Text txtLastCN;
    [SerializeField]
    private Text txtLastEN;

    [SerializeField]
    private Color ColorWin;
    [SerializeField]
    private Color ColorLose;

    [SerializeField]
    private Transform BetAreaParent;
    [SerializeField]
    private BetArea BetAreaProty;
    [SerializeField]
    private BetArea BetAreaProty2;
    [SerializeField]
    private float X_DIS2;
    [SerializeField]
    private float Y_DIS2;

    [SerializeField]
    private Transform HistoryParent;
    [SerializeField]
    private GameObject HistoryProty;
    [SerializeField]
    private Text txtHistory;

    [SerializeField]
    private Text descLimit;
    [SerializeField]
    private Text txtLimit;

    [SerializeField]
    private LockedPos[] Lockeds;

    [SerializeField]
    private GameObject descCn;
    [SerializeField]
    private GameObject descEn;

    [SerializeField]
    private PanelConfirm PanelConfirm;

    [SerializeField]
    private GameObject PanelStop;
    [SerializeField]
    private Text txtStop;

    [SerializeField]
    private float X_DIS = 162.5f;
    [SerializeField]
    private float Y_DIS = 60f;
    /// <summary>
    /// Chosen in InitUI between the Chinese and English variants; they stay null until then.
    /// </summary>
    private Text txtCountDown;
    private Text txtLastWin;

    private List<GameObject> HistoryList = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Keyed by area id (1 to 58); a repeated id would make Add throw.
    /// </summary>
    private Dictionary<int, BetArea> AreaDict = new Dictionary<int, BetArea>();

    void Start()
    {
        InitBetArea();
        InitUI(ConfigSaveFile.Instance.IsChinese);

        BettingManager.Instance.OnTimeUpdate.AddListener(UpdateCountDown);
        BettingManager.Instance.OnBetUpdate.AddListener(UpdateBetArea);
        BettingManager.Instance.OnBetResult.AddListener(OnBetResult);
        BettingManager.Instance.OnBetPositionUpdate.AddListener(CheckBetAreaStatus);

        UpdateCountDown();
        CheckBetAreaStatus();
        UpdateBetArea();
        UpdateHistory();
        UpdateLastWin();
        UpdateLimit();

        // Called last, after the listeners are attached and the view has been filled.
        BettingManager.Instance.PlayerOpen();
    }

    void InitUI(bool isChinese)
    {
        CountDownCN.SetActive(isChinese);
        CountDownEN.SetActive(!isChinese);

        LastCN.SetActive(isChinese);
        LastEN.SetActive(!isChinese);

        descCn.SetActive(isChinese);
        descEn.SetActive(!isChinese);

        txtCountDown = isChinese ? txtCountDownCN : txtCountDownEN;
        txtLastWin = isChinese ? txtLastCN : txtLastEN;

        descLimit.text = isChinese ? "单注限额:" : "Single\nbetting limit";
        descLimit.fontSize = isChinese ? 32 : 24;
        txtHistory.text = isChinese ? "开奖记录" : "Lottery\nrecords";
        txtHistory.fontSize = isChinese ? 32 : 30;
        txtTitle.text = isChinese ? "科技投注站" : "Sci-tech Betting";
        txtTitle.fontSize = isChinese ? 48 : 40;
        txtStop.text = isChinese ? "停止下注" : "Stop betting";
    }

    void InitBetArea()
    {
        int id = 1;

        // The first grid is laid out row by row, so id = i * 5 + j + 1 (i = 1, j = 2 gives 8) and
        // covers ids 1 to 50. The second grid then continues with 51 to 58.
        for (int i = 0; i < 10; i++)
            for (int j = 0; j < 5; j++)
            {
                InitBetArea(BetAreaProty, new Vector3(j * X_DIS, -i * Y_DIS), id);
                id++;
            }
        for (int i = 0; i < 2;  i++)
            for (int j = 0; j < 4; j++)
            {
                InitBetArea(BetAreaProty2, new Vector3(j * X_DIS2, -i * Y_DIS2) , id);
                id++;

            }
    }

    void InitBetArea(BetArea Proty, Vector3 offset, int id)
    {
        var area = Instantiate(Proty, BetAreaParent);
        area.gameObject.SetActive(true);
        // The offset is scaled before being added to the template's world position, and the
        // negative Y puts later rows lower. For example, j = 2 with X_DIS 162.5 moves the area 325
        // units right, times the screen scale.
        area.transform.position = Proty.transform.position + offset * Tools.GetScreenScaleTo1080();
        area.InitWithID(id);
        // Areas whose id is already in BetList start with SetStatus(false).
        if (BettingManager.Instance.BetList.Contains(id))
        {
            area.SetStatus(false);
        }
        AreaDict.Add(id, area);
    }

    void UpdateLastWin()
    {
        int last = BettingManager.Instance.LastWin;
        txtLastWin.text = last.ToString();
        // A last win of zero counts as a win. Color is a struct, so setting alpha on c gives the
        // outline a half-transparent copy and leaves the text colour unchanged.
        var c = last >= 0 ? ColorWin : ColorLose;
        txtLastWin.color = c;
        c.a = .5f;
        txtLastWin.GetComponent<Outline>().effectColor = c;
    }

    void UpdateCountDown()
    {
        int seconds = BettingManager.Instance.CurrentCountDown;
        txtCountDown.text = Tools.FormatMinuteTime(seconds);
        // The stop panel covers the screen once the remaining seconds reach BET_BLOCK_TIME or fall
        // below it.
        PanelStop.SetActive(seconds <= ConstantData.BET_BLOCK_TIME);
    }

    void UpdateLimit()
    {
        txtLimit.text = BettingManager.Instance.CurBetLimit.ToString();
    }

    void UpdateBetArea()
    {
        var tmp = BettingManager.Instance.BetList;
        // The locked slots take BetList entries in order, and spare slots get 0. For example,
        // three slots with BetList [12, 40] become 12, 40, 0.
        for (int i = 0; i < Lockeds.Length; i++)
        {
            if (i < tmp.Count)
            {
                Lockeds[i].SetPos(tmp[i]);
            }
            else
            {
                Lockeds[i].SetPos(0);
            }
        }
    }
    void CheckBetAreaStatus()
    {
        int n = BettingManager.Instance.CurBetPosition;
        // The first n slots are unlocked and the rest are locked. With n = 0 every slot is locked,
        // and with n at or above Lockeds.Length every slot is unlocked.
        for (int i = 0; i < Lockeds.Length; i++)
        {
            if (i < n)
            {
                Lockeds[i].Unlock();
            }
            else
            {
                Lockeds[i].Locked();
            }
        }
    }

    /// <summary>
    /// Resets every area with SetStatus(true), then rebuilds the history (which also refreshes the
    /// last win) and the limit.
    /// </summary>
    void OnBetResult(int result)
    {
        foreach (var item in AreaDict)
        {
            item.Value.SetStatus(true);
        }
        UpdateHistory();
        UpdateLimit();
    }
    void UpdateHistory()
    {
        // Old entries are destroyed before the rebuild so repeated calls do not pile up rows.
        foreach (var go in HistoryList)
        {
            Destroy(go.gameObject);
        }
        HistoryList.Clear();
        var his = BettingManager.Instance.GetHistory();
        // Walks the history backwards and appends each entry as the last sibling. As a result, the
        // final element of GetHistory appears first under HistoryParent.
        for (int i = his.Count - 1; i >= 0; i--)
        {
            int id = his[i];
            GameObject tmp = Instantiate(HistoryProty, HistoryParent);
            tmp.SetActive(true);
            tmp.GetComponentInChildren<Text>().text = id.ToString();
            tmp.transform.SetAsLastSibling();
            HistoryList.Add(tmp);
        }
        UpdateLastWin();
    }

    /// <summary>
    /// Each call clones the template into its own parent. SetActive runs the clone's Awake before
    /// InitWithPos fills in its text.
    /// </summary>
    public void ShowConfirm(int id)
    {
        var confirm = Instantiate(PanelConfirm, PanelConfirm.transform.parent);
        confirm.gameObject.SetActive(true);
        confirm.InitWithPos(id);
    }

    /// <summary>
    /// Ids not in AreaDict are ignored.
    /// </summary>
    public void UpdateBetSucc(int id)
    {
        if (AreaDict.ContainsKey(id))
        {
            AreaDict[id].SetBetSucc();
        }
    }
}
