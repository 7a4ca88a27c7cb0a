/*
 * Shows one workplace entry in a selection list and sends button presses to
 * PanelWorkPlace.OnClickPurchase with the entry's WorkPlace. InitWithInfo stores the place, sets
 * the fixed labels and listeners, then calls Refresh. Refresh can run again later to rebuild every
 * state-dependent part from the player's current workplace id, tech points and money. Places with
 * purchaseID 0 are gated by unlock money, tech points, the Timeline unlock limit and being exactly
 * one step past the current place. Other places show a purchase button whose state comes from the
 * shop price or, when purchasing is off, from an UnlockPanel held in CurUnlockPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class PlaceSelectProty : MonoBehaviour
{
    [SerializeField] private Image ImgItem;
    [SerializeField] private Text txtName;

    [SerializeField] private Button BtnAccept;
    [SerializeField] private SpecialText txtAccept;

    [SerializeField] private Text descSeat;
    [SerializeField] private Text txtSeat;
    [SerializeField] private Text descCost;
    [SerializeField] private Text txtCost;
    [SerializeField] private Text descSCPoint;
    [SerializeField] private Text txtSCPoint;

    [SerializeField] private GameObject PanelCost;

    [SerializeField] private GameObject PanelSCPoint;

    [SerializeField] private Button BtnPurchase;
    [SerializeField] private SpecialText txtPrice;
    [SerializeField] private SpecialText txtMark;

    [SerializeField] private GameObject ImgSelect;

    [SerializeField] private GameObject ImgPurchase;

    [SerializeField] private GameObject ImgLock;
    [SerializeField] private Text txtLock;
    [SerializeField] private Transform UnlockPos;
    [SerializeField] private SpecialText txtPurchaseNormal;

    /// <summary>
    /// Place shown by this entry; set by InitWithInfo and read by Refresh and both click handlers.
    /// </summary>
    private WorkPlace mInfo;

    /// <summary>
    /// Unlock progress panel created by InitLiverPart; kept so later checks reuse it and
    /// InitFinishLiver can destroy it.
    /// </summary>
    private UnlockPanel CurUnlockPanel;

    /// <summary>
    /// Must run before Refresh or any click, since they all read mInfo.
    /// </summary>
    public void InitWithInfo(WorkPlace info)
    {
        mInfo = info;

        InitUI();
        Refresh();
    }

    /// <summary>
    /// Sets only the parts that do not depend on player state: language labels, the place picture
    /// and the two click listeners.
    /// </summary>
    private void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        descSeat.text = isChinese ? "座位:" : "Seat:";
        descCost.text = isChinese ? "成本:" : "Cost:";
        descSCPoint.text = isChinese ? "科技:" : "Tech:";
        txtAccept.text = isChinese ? "更换" : "Exchange";

        ImgItem.sprite = Singleton<WorkPlaceManager>.Instance.GetItemPic(mInfo.id);

        BtnAccept.onClick.AddListener(OnClickAccept);
        BtnPurchase.onClick.AddListener(OnClickPuchase);
    }

    /// <summary>
    /// Recomputes visibility, texts and colours from mInfo and the current player data.
    /// </summary>
    public void Refresh()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        txtName.text = mInfo.Name;

        // purchaseID 0 marks a place unlocked with in-game money and tech points; any other value
        // marks a purchasable place, handled in the else branch below.
        bool isAllowed = mInfo.purchaseID == 0;

        PanelSCPoint.SetActive(isAllowed);

        // Purchasable places start with the purchase button shown; the else branch may hide it
        // again for the current place or while the unlock panel is in progress.
        BtnPurchase.gameObject.SetActive(!isAllowed);

        int curWordPlace = Singleton<PlayerData>.Instance.CurrentData.workPlaceID;

        ImgSelect.SetActive(mInfo.id == curWordPlace);

        txtSeat.text = mInfo.maxStuff.ToString();

        if (isAllowed)
        {
            txtSCPoint.text = mInfo.unlockSC.ToString();
            // A place with neither unlock money nor payment shows a plain 0 instead of the
            // "unlock+payment/Month" form.
            if(mInfo.payment == 0 && mInfo.unlockMoney == 0)
            {
                txtCost.text = "0";
            }
            else
            {
                string moneyUnit = isChinese?"/月":"/Month";
                txtCost.text = $"{Tools.FormatMoney(mInfo.unlockMoney,0,false)}+{Tools.FormatMoney(mInfo.payment, 0, false)}{moneyUnit}";
            }
            txtSCPoint.color = Singleton<PanelWorkPlace>.Instance.ColorNormal;

            // Earlier and current places cannot be accepted again, so only places with a higher id
            // reach the checks below.
            if (mInfo.id < curWordPlace)
            {
                BtnAccept.gameObject.SetActive(false);
            }
            else if (mInfo.id == curWordPlace)
            {
                BtnAccept.gameObject.SetActive(false);
            }
            else
            {
                // Accept is clickable only when all four checks hold. Example: current place 2 and
                // workUnlockStop 3 make isNextUnlock true only for id 3 and isUnlcok true for ids
                // up to 4, so id 4 is shown but not clickable.
                bool isNextUnlock = (mInfo.id == curWordPlace+1);
                bool isUnlcok = Singleton<Timeline>.Instance.workUnlockStop + 1 >= mInfo.id;
                bool isMoneyEnought = Tools.CheckIsMoneyEnought(mInfo.unlockMoney);
                bool isSCEnought = Singleton<PlayerData>.Instance.CurrentData.currentSC >= mInfo.unlockSC;

                BtnAccept.GetComponent<ShadowButton>().interactable = (isUnlcok && isMoneyEnought && isSCEnought && isNextUnlock);

                // A shortage of money recolours both amounts through Tools.Colored markup inside
                // the text, not through txtCost.color.
                if (!isMoneyEnought)
                {
                    string moneyUnit = isChinese ? "/月" : "/Month";
                    txtCost.text = $"{Tools.Colored(ColorType.Fobbiden,Tools.FormatMoney(mInfo.unlockMoney, 0, false))}+{Tools.Colored(ColorType.Fobbiden, Tools.FormatMoney(mInfo.payment, 0, false))}{moneyUnit}";
                }
                if (!isSCEnought)
                {
                    txtSCPoint.color = Singleton<PanelWorkPlace>.Instance.ColorRed;
                }

                // A place past the Timeline limit hides Accept and shows the lock with the years
                // from GetPlaceUnlockYear; the Chinese label gets the larger font.
                if(!isUnlcok)
                {
                    string unlockDay = isChinese ? "{0}年后解锁" : "Unlock after {0} years";
                    int unlockYear = Singleton<Timeline>.Instance.GetPlaceUnlockYear(mInfo.id);
                    txtLock.text = string.Format(unlockDay, unlockYear);
                    txtLock.fontSize = isChinese ? 42 : 32;
                    ImgLock.SetActive(true);
                    BtnAccept.gameObject.SetActive(false);
                }
                else
                {
                    ImgLock.SetActive(false);
                    BtnAccept.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // Purchasable places never use Accept; their cost line shows only the monthly payment,
            // with no unlock amount.
            BtnAccept.gameObject.SetActive(false);
            ImgPurchase.SetActive(true);
            if (curWordPlace == mInfo.id)
            {
                BtnPurchase.gameObject.SetActive(false);
            }
            string moneyUnit = isChinese ? "/月" : "/Month";
            txtCost.text = $"{Tools.FormatMoney(mInfo.payment, 0, false)}{moneyUnit}";

            // With purchasing off, the button state comes from the unlock flow in CheckStatus;
            // otherwise the normal label is hidden and the shop price for purchaseID is shown.
            if (!ConstantData.IS_ALLOW_PURCHASE)
            {
                CheckStatus();
            }
            else
            {
                txtPurchaseNormal.gameObject.SetActive(false);
                PurchaseItem purchaseInfo = Singleton<ShopManager>.Instance.GetItemInfo(mInfo.purchaseID);

                Tools.FormatMoneyUI(txtPrice, txtMark, purchaseInfo.Price);
            }
        }
    }

    private void OnClickAccept()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<PanelWorkPlace>.Instance.OnClickPurchase(mInfo);
    }

    /// <summary>
    /// Both branches end in PanelWorkPlace.OnClickPurchase with this place, after the click sound.
    /// </summary>
    private void OnClickPuchase()
    {
        if (ConstantData.IS_ALLOW_PURCHASE)
        {
            OnClickAccept();
        }
        else
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();

            Singleton<PanelWorkPlace>.Instance.OnClickPurchase(mInfo); 
        }
    }


    /// <summary>
    /// Chooses between the finished and the in-progress unlock views. It is also registered on the
    /// unlock panel's onUpdateState, so each state change re-runs this choice.
    /// </summary>
    private void CheckStatus()
    {
        if(Singleton<LiverpoorManager>.Instance.isOfficeUnlock)
        {
            InitFinishLiver();
        }
        else
        {
            InitLiverPart();
        }
    }

    /// <summary>
    /// Hides purchase while unlocking is pending. The first call creates one UnlockPanel under
    /// UnlockPos for VideoType.Office; later calls only ask the existing panel to recheck its
    /// progress.
    /// </summary>
    private void InitLiverPart()
    {
        BtnPurchase.gameObject.SetActive(false);

        if (CurUnlockPanel != null)
        {
            CurUnlockPanel.CheckProgress();
        }
        else
        {
            CurUnlockPanel = Instantiate(Singleton<LiverpoorManager>.Instance.UnlockProty,UnlockPos) as UnlockPanel;
            CurUnlockPanel.StartWithUnlockType(VideoType.Office);
            CurUnlockPanel.onUpdateState.AddListener(CheckStatus);
        }
    }

    /// <summary>
    /// Once the office unlock is done, removes any progress panel and turns the purchase button
    /// into an Exchange button gated by tech points and money.
    /// </summary>
    private void InitFinishLiver()
    {
        if(CurUnlockPanel)
        {
            Destroy(CurUnlockPanel.gameObject);
            CurUnlockPanel = null;
        }

        bool isMoneyEnought = Tools.CheckIsMoneyEnought(mInfo.unlockMoney);
        bool isSCEnought = Singleton<PlayerData>.Instance.CurrentData.currentSC >= mInfo.unlockSC;

        PanelSCPoint.SetActive(true);
        txtSCPoint.text = mInfo.unlockSC.ToString();
        txtSCPoint.color = isSCEnought ? Singleton<PanelWorkPlace>.Instance.ColorNormal : Singleton<PanelWorkPlace>.Instance.ColorRed;
        // Red marks whichever resource is short; the button is clickable only when both suffice.
        txtCost.color = isMoneyEnought ? Singleton<PanelWorkPlace>.Instance.ColorNormal : Singleton<PanelWorkPlace>.Instance.ColorRed;
        txtMark.text = string.Empty;
        txtPurchaseNormal.text = string.Empty;
        txtPurchaseNormal.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "更换" : "Exchange";

        BtnPurchase.gameObject.SetActive(true);
        BtnPurchase.GetComponent<ShadowButton>().interactable = (isMoneyEnought && isSCEnought);
    }
}
