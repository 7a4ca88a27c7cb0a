/*
 * Keeps the marketing options and the player's active choices, and saves those choices in
 * PlayerData as a compact string. On Start, MarketManager builds a fixed table of six Market
 * entries, loads or seeds a MarketConfig from PlayerData.MarketRelate, and listens for monthly
 * ticks. MarketConfig holds the ids in use for the current development and a count of remaining
 * promotion months. Its CurFactor and CurCost read entries back from MarketManager.marketDict, so
 * the table must exist before they are used. Changes go through UpdateConfig so the saved string
 * stays in step with memory.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class Market
{
	public int id;
	public int cost;
	public int purchaseID;		// 购买能获得的商品id;
	public float factor;		// 影响因子
	public string name;
	public string nameEn;
	public string desc;
	public string descEn;

	public string Name {
		get {
			return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEn;
		}
	}

	public string Desc {
		get {
			return Singleton<ConfigSaveFile>.Instance.IsChinese ? desc : descEn;
		}
	}
}

public class MarketConfig
{
	/// <summary>
	/// Months of paid promotion still left; 0 means none, and CostTime never lets it drop below 0.
	/// </summary>
	public int purchaseLeftTime;
	/// <summary>
	/// Ids of market entries in effect for the current development; StartGame clears it.
	/// </summary>
	public List<int> curMarket;

	// 初始化方法
	public MarketConfig()
	{
		purchaseLeftTime = 0;
		curMarket = new List<int>();
	
	}
		
	public void StartGame()
	{
		// Clearing and then re-adding PurchaseID keeps the paid promotion active in each new
		// development while months remain, while money-bought options must be chosen again.
		Reset();
		if (purchaseLeftTime > 0) {
			curMarket.Add(MarketManager.PurchaseID);
		}
	}

	public void Reset()
	{
		curMarket.Clear();
	}

	public bool isMarketUsed(int id)
	{
		return curMarket.Contains(id);
	}

	// 计算所有市场因子总和
	public float CurFactor
	{
		// The strongest factor counts in full and the others at 30%. For example, ids 1, 3 and 6
		// give 4.3 + (0.1 + 1.0) × 0.3 = 4.63, and an empty list gives 0.
		get {
			float factor = 0.0f;
			float total = 0.0f;
			float max = 0.0f;
			foreach (var id in curMarket) {
				float curFactor = Singleton<MarketManager>.Instance.marketDict[id].factor;
				if (curFactor > max) {
					max = curFactor;
				}
				total += curFactor;
			}
			factor = max + (total - max) * 0.3f;
			return factor;
		}
	}

	// 计算总成本
	public int CurCost {
		get {
			int cost = 0;
			foreach (var id in curMarket) {
				cost += Singleton<MarketManager>.Instance.marketDict[id].cost;
			}
			return cost;
		}
	}

	public string PersistedStr {
		get {
			// The format is ids joined by "-", then "|" and the month count. Ids 1 and 3 with 24
			// months give "1-3|24"; an empty list with 0 months gives "|0".
			string str = string.Empty;
			foreach (var id in curMarket) {
				if (!string.IsNullOrEmpty(str)) {
					str += "-";
				}
				str += id.ToString();
			}
			str = str + "|" + purchaseLeftTime.ToString();  
			return str;
		}
		set {
			// A string without "|" is ignored and leaves the current state as it was. Otherwise
			// the list is replaced, so "6|30" yields the single id 6 and 30 months.
			if (value.Contains("|")) {
				string[] strs = value.Split ('|');
				curMarket.Clear ();
				if (strs[0].Contains("-")) {
					string[] ids = strs[0].Split ('-');
					foreach (var item in ids) {
						curMarket.Add (int.Parse (item));
					}
				} else {
					if (!string.IsNullOrEmpty(strs[0])) {
						curMarket.Add (int.Parse (strs[0]));
					}
				}
				purchaseLeftTime = int.Parse(strs[1]);
			}
		}
	}

	public void CostTime()
	{
		purchaseLeftTime--;
		purchaseLeftTime = purchaseLeftTime >= 0 ? purchaseLeftTime : 0;
	}

	public int LeftTime
	{
		get {
			// Turns months into whole years for display, rounding down but never below 1 while any
			// remain: 30 gives 2, 5 gives 1, and 0 gives the -1 sentinel.
			if (purchaseLeftTime == 0) {
				return -1;
			}
			int year = purchaseLeftTime / 12;
			return year == 0 ? 1 : year;
		}
	}
}

public class MarketManager : Singleton<MarketManager>
{
	public MarketConfig MarketConfig { get; private set; }

	[SerializeField]
	private Sprite[] items;


	/// <summary>
	/// Id of the paid table entry that StartGame re-adds while promotion months remain.
	/// </summary>
	public const int PurchaseID = 6;

	void Start ()
	{
		name = "MarketManager";

		// The table is built before the config is loaded, since the config's getters read
		// marketDict.
		ReadConfig ();

		MarketConfig = new MarketConfig ();
		// A fresh save receives the default string of the empty config, "|0"; an existing saved
		// string replaces the defaults.
		if (string.IsNullOrEmpty (Singleton<PlayerData>.Instance.MarketRelate)) {
			Singleton<PlayerData>.Instance.MarketRelate = MarketConfig.PersistedStr;
		} else {
			MarketConfig.PersistedStr = Singleton<PlayerData>.Instance.MarketRelate;
		}
		Singleton<GameTimeLoop>.Instance.onMonthUpdate.AddListener (OnMonthUpdate);
	}

	public Dictionary<int, Market> marketDict { get; private set; }

	// 读取配置
	private void ReadConfig ()
	{
		marketDict = new Dictionary<int, Market> ();

		List<Market> list = new List<Market> ();

		list.Add (new Market {
			id = 1,
			cost = 100000,
			factor = 0.1f,
			name = "投放广告杂志",
			nameEn = "Advertising magazine",
			desc = "杂志广告投放效果会因游戏品质不同提升10~20%不等的基础销量",
			descEn = "The effect of magazine advertisements will increase by 10~20% depending on the quality of the game."
		});
		list.Add (new Market {
			id = 2,
			cost = 500000,
			factor = 0.5f,
			name = "投放楼宇及杂志广告",
			nameEn = "Building and magazine ads",
			desc = "楼宇及杂志广告投放效果会因游戏品质不同提升10~30%不等的基础销量",
			descEn = "The effect of building and magazine advertising will increase by 10~30% depending on the quality of the game."
		});
		list.Add (new Market {
			id = 3,
			cost = 1000000,
			factor = 1.0f,
			name = "投放社交平台广告",
			nameEn = "Social platform ads",
			desc = "社交平台广告投放效果会因游戏品质不同提升10~70%不等的基础销量",
			descEn = "The effect of social platform advertising will increase the basic sales volume by 10~70% due to different game quality."
		});
		list.Add (new Market {
			id = 4,
			cost = 3000000,
			factor = 2.4f,
			name = "投放门户网站视频广告",
			nameEn = "Delivering portal video ads",
			desc = "门户网站广告投放效果会因游戏品质不同提升10~120%不等的基础销量",
			descEn = "The effect of portal advertising will increase the basic sales volume of 10~120% due to different game quality."
		});
		list.Add (new Market {
			id = 5,
			cost = 5000000,
			factor = 3.6f,
			name = "举办大型竞技比赛和直播活动",
			nameEn = "Host large-scale competitive competitions and live events",
			desc = "大型竞技活动效果会因游戏品质不同提升10~200%不等的基础销量",
			descEn = "The effect of large-scale competitive activities will increase the sales volume of 10~200% due to different game quality."
		});
		list.Add (new Market {
			id = 6,
			cost = 10000000,
			factor = 4.3f,
			name = "购买世界电子竞技协会的广告版权",
			nameEn = "World E-sports Association's advertising",
			desc = "效果会因游戏品质不同提升10~400%不等的基础销量",
			descEn = "Increase the basic sales volume of 10~400% due to different game quality.",
			purchaseID = ShopManager.PromotionPurchaseID
		});

		foreach (var item in list) {
			marketDict.Add (item.id, item);
		}
	}

	// 转换成列表,用于slide panel
	public List<Market> GetAllList ()
	{
		List<Market> outList = new List<Market> ();
		foreach (var item in marketDict) {
			outList.Add (item.Value);
		}
		return outList;
	}

	// 根据id返回图片
	public Sprite GetItemPic (int id)
	{
		// Ids start at 1 while the sprite array starts at 0, so id 1 maps to items[0]; ids outside
		// 1..items.Length give null.
		int index = id - 1;
		if (index >= items.Length || index < 0) {
			return null;
		}
		return items [index];
	}

	// 购买市场功能
	public void BuyMarket (Market info)
	{
		// Money-bought entries are charged and added to curMarket at once. The paid entry either
		// goes through the store, or, with purchases disabled, is charged in game money and
		// extends the promotion months. In that case no id is added here; StartGame adds it on the
		// next development.
		if (info.purchaseID == 0) {
			Singleton<PlayerData>.Instance.MinusPlayerMoney (info.cost);
			MarketConfig.curMarket.Add (info.id);
			UpdateConfig ();
		} else { // 有购买ID

			if (ConstantData.IS_ALLOW_PURCHASE) {
				Singleton<ShopManager>.Instance.PurchaseShopItem (ShopManager.PromotionPurchaseID);
			} else {
				Singleton<LiverpoorManager>.Instance.ResetMarket ();
				Singleton<PlayerData>.Instance.MinusPlayerMoney (info.cost);
				PurchaseItem purchaseItem = Singleton<ShopManager>.Instance.GetItemInfo (ShopManager.PromotionPurchaseID);
				AddPromotionTime (purchaseItem.extraNum);
			}
		}
	}

	// 月更新
	void OnMonthUpdate ()
	{
		// The count is decremented first so the check sees the new value. Reaching exactly 12
		// months left shows the renewal dialog once, a year before expiry.
		MarketConfig.CostTime ();

		// 检查是否过期
		if (MarketConfig.purchaseLeftTime == 12) { // 显示过期界面
			ShowPromotionExpired ();
		}

		UpdateConfig ();
	}

	void UpdateConfig ()
	{
		Singleton<PlayerData>.Instance.MarketRelate = MarketConfig.PersistedStr;
	}

	// 增加推广时长
	public void AddPromotionTime (int time)
	{
		// Months are added to what remains, so buying while the promotion is active extends it.
		MarketConfig.purchaseLeftTime += time;
		UpdateConfig ();
	}

	// 开始开发开始时会调用
	public void StartDevelopGame ()
	{
		MarketConfig.StartGame ();
		UpdateConfig ();
	}

	// 显示过期界面
	void ShowPromotionExpired ()
	{
		// The renewal dialog is offered only when real purchases are enabled; its confirm action
		// buys the promotion item again.
		if (!ConstantData.IS_ALLOW_PURCHASE) {
			return;
		}

		bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
		string title = isChinese ? "" : "";
		string desc = isChinese ? "你购买的世界电子竞技协会广告版权将在一年后过期，作为我们的老朋友，你将拥有优先续约权。" : "The World E-sports Association advertising copyright you purchased will expire in one year. As our old friend, you will have the priority to renew the contract.";
		string sure = isChinese ? "￥60续约" : "$8.99 renew";
		string cancel = isChinese ? "不续约" : "no renew";
		Singleton<DialogManager>.Instance.ShowConfirm (title, desc, delegate {
			Singleton<ShopManager>.Instance.PurchaseShopItem (ShopManager.PromotionPurchaseID);
		}, sure, cancel);
	}
}
