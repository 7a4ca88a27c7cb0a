/*
 * One card of the marketing panel. It shows a Market entry's text, picture and cost, and offers it
 * either as an advertising action paid with in-game money or as a time-limited paid item.
 * InitWithInfo stores the entry, wires both buttons and calls Refresh. Refresh picks the visible
 * controls from the entry's purchaseID, the development state and the remaining promotion time.
 * For the paid item when real purchases are off, CheckStatus switches between an embedded
 * UnlockPanel and a normal advertise button. Both button handlers go through
 * MarketManager.BuyMarket and then destroy the whole market panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketContentProty : MonoBehaviour
{

	[SerializeField]
	private Image ImgItem;

	[SerializeField]
	private Text txtTitle;

	[SerializeField]
	private Text txtDesc;

	[SerializeField]
	private GameObject PanelCost;

	[SerializeField]
	private Text descCost;

	[SerializeField]
	private Text txtCost;

	[SerializeField]
	private Button btnAccept;

	[SerializeField]
	private SpecialText txtAccept;

	[SerializeField]
	private Button btnPurchase;

	[SerializeField]
	private SpecialText txtPrice;

	[SerializeField]
	private SpecialText txtMark;

	[SerializeField]
	private Text txtValid;

	[SerializeField]
	private GameObject imgPurchase;

	[SerializeField]
	private Transform UnlockPos;

	[SerializeField]
	private SpecialText txtPurchaseNormal;


	private Market mInfo;

	private UnlockPanel CurUnlockPanel;

	/// <summary>
	/// Listeners are added only here, so PanelMarket.UpdateMarket can call Refresh repeatedly
	/// without stacking handlers; call this once per card.
	/// </summary>
	public void InitWithInfo (Market info)
	{
		mInfo = info;
		btnAccept.onClick.AddListener (OnClickAccept);
		btnPurchase.onClick.AddListener (OnClickPurchase);
		Refresh ();
	}

	public void Refresh ()
	{
		bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
		txtTitle.text = mInfo.Name;
		txtDesc.text = mInfo.Desc;
		txtDesc.fontSize = isChinese ? 32 : 28;
		txtDesc.gameObject.SetActive (true);
		ImgItem.sprite = Singleton<MarketManager>.Instance.GetItemPic (mInfo.id);

		bool isDevelop = Singleton<GameDevelopManager>.Instance.isDeveloping;
		// Both buttons start hidden, and each branch below re-enables only the one it needs.
		btnAccept.gameObject.SetActive (false);
		btnPurchase.gameObject.SetActive (false);

		descCost.text = isChinese ? "成本:" : "Cost:";
		txtCost.text = Tools.FormatMoney (mInfo.cost, 0, false);
		if (mInfo.purchaseID == 0) {
			txtValid.gameObject.SetActive (false);
			imgPurchase.SetActive (false);
			descCost.gameObject.SetActive (true);
			bool isUsed = Singleton<MarketManager>.Instance.MarketConfig.isMarketUsed (mInfo.id);
			// The accept button appears only while a game is in development. It is enabled when
			// money covers the cost and the entry is not already in use for this development.
			if (isDevelop) {
				btnAccept.gameObject.SetActive (true);
				btnAccept.GetComponent<ShadowButton> ().interactable = Tools.CheckIsMoneyEnought (mInfo.cost) && !isUsed;
			}

			string tips = (isChinese ? "投放" : "Advertising");
			if (isUsed) {
				tips = (isChinese ? "已投放" : "Advertised");
			}
			txtAccept.text = tips;
			txtAccept.fontSize = isChinese ? 42 : 36;
		} else {

			descCost.gameObject.SetActive (false);
			btnAccept.gameObject.SetActive (false);
			btnPurchase.gameObject.SetActive (true);
			imgPurchase.SetActive (true);

			int leftTime = Singleton<MarketManager>.Instance.MarketConfig.LeftTime;
			// LeftTime returns -1 when no promotion months remain, so this branch offers the item
			// for sale; for example, extraNum 24 gives "Valid for 2 years".
			if (leftTime == -1) {
				if (ConstantData.IS_ALLOW_PURCHASE) {
					txtPurchaseNormal.gameObject.SetActive (false);
					PurchaseItem info = Singleton<ShopManager>.Instance.itemDict [mInfo.purchaseID];
					Tools.FormatMoneyUI (txtPrice, txtMark, info.Price);

					string str = isChinese ? "有效期{0}年" : "Valid for {0} years";
					txtValid.gameObject.SetActive (true);
					txtValid.text = string.Format (str, info.extraNum / 12);
					txtValid.fontSize = isChinese ? 30 : 26;
				} else {
					CheckStatus ();
				}
			} else {
				// With months left, the price slot shows the remaining years instead and the
				// button is disabled, so the item cannot be bought again until the time runs out.
				txtPurchaseNormal.gameObject.SetActive (false);
				string str = isChinese ? "剩余{0}年" : "{0} years left";
				txtMark.gameObject.SetActive (false);
				txtPrice.text = string.Format (str, leftTime);
				txtPrice.fontSize = isChinese ? 42 : 36;
				btnPurchase.interactable = false;
			}
		}
	}

	void OnClickAccept ()
	{
		Singleton<AudioManager>.Instance.PlayClickAudio ();
		Singleton<MarketManager>.Instance.BuyMarket (mInfo);
		Destroy (Singleton<PanelMarket>.Instance.gameObject);
	}

	// 点击购买按钮
	void OnClickPurchase ()
	{
		Singleton<AudioManager>.Instance.PlayClickAudio ();
		Singleton<MarketManager>.Instance.BuyMarket (mInfo);
		Destroy (Singleton<PanelMarket>.Instance.gameObject);
	}

	void CheckStatus ()
	{
		// This is also registered on the unlock panel's onUpdateState, so it runs again whenever
		// that panel changes state.
		if (Singleton<LiverpoorManager>.Instance.isMarketUnlock) {
			InitFinishLiver ();
		} else {
			InitLiverPart ();
		}
	}

	void InitLiverPart ()
	{
		btnPurchase.gameObject.SetActive (false);
		// 收取解锁
		if (CurUnlockPanel != null) {
			// An existing panel is asked to recheck its progress instead of being created a second
			// time under UnlockPos.
			CurUnlockPanel.CheckProgress ();
		} else {
			CurUnlockPanel = Instantiate<UnlockPanel> (Singleton<LiverpoorManager>.Instance.UnlockProty, UnlockPos);
			CurUnlockPanel.StartWithUnlockType (VideoType.Market);	
			CurUnlockPanel.onUpdateState.AddListener (CheckStatus);
		}
	}

	void InitFinishLiver ()
	{
		bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

		// Once unlocked, the embedded panel is destroyed and replaced by an advertise button
		// priced in game money and enabled only when money covers the cost.
		if (CurUnlockPanel) {
			Destroy (CurUnlockPanel.gameObject);
			CurUnlockPanel = null;
		}
		btnPurchase.gameObject.SetActive (true);
		btnPurchase.GetComponent<ShadowButton> ().interactable = Tools.CheckIsMoneyEnought (mInfo.cost);
		txtPurchaseNormal.gameObject.SetActive (true);
		txtPurchaseNormal.text = isChinese ? "投放" : "Advertising";
		txtPrice.gameObject.SetActive (false);

		descCost.gameObject.SetActive (true);
		txtCost.text = Tools.FormatMoney (mInfo.cost, 0, false);

		// Moves the cost label up and the validity label down by 30 local units on each call.
		Vector3 offset = new Vector3 (0, 30);
		descCost.transform.localPosition += offset;
		txtValid.transform.localPosition -= offset;
	}
}
