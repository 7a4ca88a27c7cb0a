/*
 * Builds the bankrupt popup from the current loan and investment offers and lets the player take
 * one of them or give up. Start asks LoanManager and ShopManager for their offers once and keeps
 * them. An offer that comes back null hides its button. The click handlers later pass those same
 * stored objects on. Giving up stops the game time loop, runs PlayerData.Bankrupt and then loads
 * the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 破产界面：贷款、融资或宣告破产
/// </summary>
public class DialogBankruptNew : Singleton<DialogBankruptNew>
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Button btnLoan;
    [SerializeField]
    private SpecialText txtLoan;
    [SerializeField]
    private Button btnInvest;
    [SerializeField]
    private SpecialText txtInvest;
    [SerializeField]
    private SpecialText txtPrice;
    [SerializeField]
    private SpecialText txtMark;
    [SerializeField]
    private Button btnGiveUp;
    [SerializeField]
    private SpecialText txtGiveUp;
    /// <summary>
    /// 宣告破产后回到的标题场景
    /// </summary>
    [SerializeField]
    private string TitleScene;

    /// <summary>
    /// Cached in Start so that OnClickLoan hands over the exact offer the player saw. When this is
    /// null its button is hidden, so the handler never runs with it.
    /// </summary>
    private Loan mLoan;
    private PurchaseItem mInvest;

    void Start()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "破产" : "Bankrupt";
        txtContent.text = isChinese ? "公司的资金已经周转不灵，你可以向银行贷款、寻找投资，或者宣告破产。" : "The company has run out of money. You can take a bank loan, look for an investment, or declare bankruptcy.";
        txtGiveUp.text = isChinese ? "宣告破产" : "Declare bankruptcy";

        mLoan = Singleton<LoanManager>.Instance.GetLoanInfoWithTime();
        btnLoan.gameObject.SetActive(mLoan != null);
        if (mLoan != null)
        {
            string format = isChinese ? "贷款{0}，利息{1}%" : "Loan {0} at {1}% interest";
            txtLoan.text = string.Format(format, Tools.FormatMoney(mLoan.money, 0, false), mLoan.interest);
        }

        mInvest = Singleton<ShopManager>.Instance.GetInvestInfoWithTime();
        btnInvest.gameObject.SetActive(mInvest != null);
        if (mInvest != null)
        {
            txtInvest.text = mInvest.Name;
            // The price goes through Tools.FormatMoneyUI, which is given both the txtPrice and
            // txtMark texts.
            Tools.FormatMoneyUI(txtPrice, txtMark, mInvest.Price);
        }

        btnLoan.onClick.AddListener(OnClickLoan);
        btnInvest.onClick.AddListener(OnClickInvest);
        btnGiveUp.onClick.AddListener(OnClickGiveUp);
    }

    void OnClickLoan()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<PlayerData>.Instance.ReliveWithLoan(mLoan);
    }

    void OnClickInvest()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<ShopManager>.Instance.PurchaseShopItem(mInvest);
    }

    void OnClickGiveUp()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // Cleared before Bankrupt and the scene load, so the time loop is already marked stopped
        // while they run.
        Singleton<GameTimeLoop>.Instance.IsLoopStart = false;
        Singleton<PlayerData>.Instance.Bankrupt();
        SceneManager.LoadScene(TitleScene);
    }
}
