/*
 * Holds a hard-coded catalogue of purchasable items keyed by id and runs purchases through the
 * platform. The chosen item is remembered, its purchaseID is sent to PlatformManager, and
 * OnPurchaseSuccess later grants what the item gives and runs an optional callback. Regular items
 * make up the shop list, while special items (training, investments, office, promotion) are left
 * out of it and reached by their constant ids. Only one pending purchase is tracked at a time.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// One catalogue entry. name/price and nameEN/priceEN hold the Chinese and English variants, and
/// the Name and Price properties choose between them.
/// </summary>
public class PurchaseItem
{
	public int id;

    public int purchaseID;

    public bool isSpecial;

    public string name;

    public string nameEN;

    public int addSc;

    public int addMoney;

    public float price;

    public float priceEN;

    //0-pack 1-addSC 2-addMoney 3-boost 4-double 6-特殊道具

    public int type;

    /// <summary>
    /// A count used by boost, double, office and promotion items: boost or double time, the new
    /// workplace id, or promotion time.
    /// </summary>
    public int extraNum;

    public string Name
    {
        get
        {
            // Investment, office and promotion entries have an empty nameEN, so this returns an
            // empty string for them outside Chinese.
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEN;
        }
    }

    public float Price
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? price : priceEN;
        }
    }

}


public class ShopManager : Singleton<ShopManager>
{
    /// <summary>
    /// Null until ReadConfig runs in Start, so lookups made before then throw.
    /// </summary>
    public Dictionary<int, PurchaseItem> itemDict { get; private set; }

    [SerializeField]
    public Sprite[] ItemSprite;

    ///培训课程
    public const int TrainningPurchaseID = 10001;

    ///投资
    public const int InvestmentPurchaseID_1 = 20001;

    ///投资
    public const int InvestmentPurchaseID_2 = 20002;

    ///投资
    public const int InvestmentPurchaseID_3 = 20003;

    ///办公室
    public const int WorkPlacePurchaseID = 30001;

    ///世界杯
    public const int PromotionPurchaseID = 40001;

    ///六类道具
    public const int ItemTypeSpecial = 6;

    /// <summary>
    /// The item of the pending purchase; OnPurchaseSuccess consumes it and clears it.
    /// </summary>
    private PurchaseItem CurrentPurchaseItem;

    /// <summary>
    /// Optional callback run once after the next successful grant, then cleared.
    /// </summary>
    private UnityAction CurrentPurchaseCall;

    private void Start()
    {
		name = "ShopManager";
        ReadConfig();
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated id, so every id in the list must be unique. Ids 1–9 are
    /// ordinary items, and the special ones use the constants above.
    /// </summary>
    private void ReadConfig()
	{
		itemDict = new Dictionary<int, PurchaseItem>();
        List<PurchaseItem> list = new List<PurchaseItem>();
        list.Add(new PurchaseItem() { id = 1, purchaseID = 1001, name = "科技礼包", nameEN = "Technology package", price = 12.0f, priceEN = 1.99f, addSc = 100, addMoney = 0, type =1 });
        list.Add(new PurchaseItem() { id = 2, purchaseID = 1002, name = "科技礼包2", nameEN = "Technology package 2", price = 60.0f, priceEN = 8.99f, addSc = 500, addMoney = 0, type = 1 });
        list.Add(new PurchaseItem() { id = 3, purchaseID = 2001, name = "金币礼包", nameEN = "Asset package", price = 6.0f, priceEN = 0.99f, addSc = 0, addMoney = 1000000, type = 2 });
        list.Add(new PurchaseItem() { id = 4, purchaseID = 2002, name = "金币礼包2", nameEN = "Asset package 2", price = 30.0f, priceEN = 4.99f, addSc = 0, addMoney = 5000000, type = 2 });
        list.Add(new PurchaseItem() { id = 5, purchaseID = 3001, name = "组合礼包", nameEN = "Combination package", price = 73.0f, priceEN = 10.99f, addSc = 500, addMoney = 5000000, type = 0 });

		list.Add(new PurchaseItem() { id = 6, purchaseID = 4001, name = "研发速度翻倍卡", nameEN = "R&D speed double card", price = 12.0f, priceEN = 1.99f, addSc = 0, addMoney = 0, type = 3, extraNum = 1 });
		list.Add(new PurchaseItem() { id = 7, purchaseID = 4002, name = "研发速度翻倍卡", nameEN = "R&D speed double card", price = 60.0f, priceEN = 8.99f, addSc = 0, addMoney = 0, type = 3, extraNum = 5 });

		list.Add(new PurchaseItem() { id = 8, purchaseID = 5001, name = "科技翻倍卡", nameEN = "Sci-tech double card", price = 12.0f, priceEN = 1.99f, addSc = 0, addMoney = 0, type = 4, extraNum = 1 });
		list.Add(new PurchaseItem() { id = 9, purchaseID = 5002, name = "科技翻倍卡", nameEN = "Sci-tech double card", price = 60.0f, priceEN = 8.99f, addSc = 0, addMoney = 0, type = 4, extraNum = 5 });

		list.Add(new PurchaseItem() { id = TrainningPurchaseID, purchaseID = 6001, name = "创新设计课程", isSpecial = true, nameEN = "Innovative design course", price = 30.0f, priceEN = 4.99f, addSc = 0, addMoney = 0, type = ItemTypeSpecial });
        list.Add(new PurchaseItem() { id = InvestmentPurchaseID_1, purchaseID = 7001, name = "投资", isSpecial = true, nameEN = string.Empty, price = 6.0f, priceEN = 0.99f, addSc = 0, addMoney = 1000000, type = ItemTypeSpecial});
		list.Add(new PurchaseItem() { id = InvestmentPurchaseID_2, purchaseID = 7002, name = "投资", isSpecial = true, nameEN = string.Empty, price = 12.0f, priceEN = 1.99f, addSc = 0, addMoney = 2000000, type = ItemTypeSpecial });
		list.Add(new PurchaseItem() { id = InvestmentPurchaseID_3, purchaseID = 7003, name = "投资", isSpecial = true, nameEN = string.Empty, price = 30.0f, priceEN = 4.99f, addSc = 0, addMoney = 5000000, type = ItemTypeSpecial });
        list.Add(new PurchaseItem() { id = WorkPlacePurchaseID, purchaseID = 6002, name = "海景办公楼",nameEN = string.Empty, isSpecial = true, price = 60.0f, priceEN = 8.99f, addSc = 0, addMoney = 0, type = ItemTypeSpecial, extraNum = 6 });
        list.Add(new PurchaseItem() { id = PromotionPurchaseID, purchaseID = 6003, name = "世界杯广告版权", nameEN = string.Empty, isSpecial = true, price = 60.0f, priceEN = 8.99f, addSc = 0, addMoney = 0, type = ItemTypeSpecial, extraNum = 120 });

		foreach (var data in list)
        {
            itemDict.Add(data.id, data);
        }
	}

    /// <summary>
    /// Returns a new list of every non-special entry (ids 1 to 9) and skips special items.
    /// </summary>
    public List<PurchaseItem> GetShopItemList()
    {
        List<PurchaseItem> list = new List<PurchaseItem>();
        foreach(var info in itemDict)
        {
            if (info.Value.isSpecial)
            {
                continue;
            }
            list.Add(info.Value);
        }

        return list;
    }

    /// <summary>
    /// Indexer lookup, so an unknown id throws KeyNotFoundException. The id overload of
    /// PurchaseShopItem instead does nothing for an unknown id.
    /// </summary>
    public PurchaseItem GetItemInfo(int id)
    {
        return itemDict[id];
    }

    public void PurchaseShopItem(int itemID)
    {
        if (itemDict.ContainsKey(itemID))
        {
            PurchaseShopItem(itemDict[itemID]);
        }
    }

    /// <summary>
    /// The platform receives purchaseID as a string, not the catalogue id; for example, catalogue
    /// id 3 sends "2001".
    /// </summary>
    public void PurchaseShopItem(PurchaseItem item)
    {
        CurrentPurchaseItem = item;
        Debug.Log("PurchaseShopItem:"+item.purchaseID.ToString());
        PlatformManager.Instance.PurchaseStuff(item.purchaseID.ToString());
    }

    /// <summary>
    /// The callback is stored after the request is sent, and any later call with an action replaces
    /// it.
    /// </summary>
    public void PurchaseShopItem(int item, UnityAction action)
    {
        PurchaseShopItem(item);
        CurrentPurchaseCall = action;
    }

    /// <summary>
    /// Grants the pending item by type. Type 6 branches on the special id, 3 adds boost time and 4
    /// adds double time. Every other type (0 pack, 1 SC, 2 money) adds both addMoney and addSc,
    /// either of which may be zero; for example, the combination pack (id 5) adds 5000000 money and
    /// 500 SC.
    /// </summary>
    public void OnPurchaseSuccess()
    {
        // With no pending item, nothing is granted and the callback does not run.
        if(CurrentPurchaseItem == null)
        {
            return;
        }

        if(CurrentPurchaseItem.type == ItemTypeSpecial)
        {
            switch (CurrentPurchaseItem.id)
            {
                case TrainningPurchaseID:
                    PlayerData.Instance.PurchaseTranning();
                    // The training dialog is closed only when an instance exists.
                    if (DialogTranning.Instance)
                    {
                        DialogTranning.Instance.OnClickClose();
                    }
                    break;
                   
                case InvestmentPurchaseID_1:
                case InvestmentPurchaseID_2:
				case InvestmentPurchaseID_3:
					// Investments add their money first and then call Relive.
					PlayerData.Instance.AddPlayerMoney(CurrentPurchaseItem.addMoney);
					PlayerData.Instance.Relive();
					break;

                case WorkPlacePurchaseID:
                    // The office item passes extraNum (6) as the new workplace id, then refreshes
                    // the background and, if it is open, the workplace panel.
                    PlayerData.Instance.UpdateWorkPlaceID(CurrentPurchaseItem.extraNum);
					PanelBackgroud.Instance.UpdateWorkPlace();
					if (PanelWorkPlace.Instance)
					{
						PanelWorkPlace.Instance.UpdateStatus();
					}
					break;

				case PromotionPurchaseID:
					MarketManager.Instance.AddPromotionTime(CurrentPurchaseItem.extraNum);
					break;
			}
        }
		else if (CurrentPurchaseItem.type == 3)
		{
			PlayerData.Instance.AddBoostTime(CurrentPurchaseItem.extraNum);
		}
		else if (CurrentPurchaseItem.type == 4)
		{
			PlayerData.Instance.AddDoubleTime(CurrentPurchaseItem.extraNum);
		}
		else
		{
			PlayerData.Instance.AddPlayerMoney(CurrentPurchaseItem.addMoney);
			PlayerData.Instance.AddSCPoint(CurrentPurchaseItem.addSc);
		}
        // Cleared before the callback runs, so a repeated success report grants nothing more.
        CurrentPurchaseItem = null;
        if (CurrentPurchaseCall != null)
        {
            CurrentPurchaseCall.Invoke();
            CurrentPurchaseCall = null;
        }
    }

    public void OnPurchaseFailed()
    {

    }

    /// <summary>
    /// Picks the investment offer by bankruptcy count: 1 gives 20001, 2 gives 20002, and any other
    /// count, including 0, gives 20003. Returns null if that id is missing from the catalogue.
    /// </summary>
    public PurchaseItem GetInvestInfoWithTime()
    {
        int id = 0;
        switch(PlayerData.Instance.BankruptCount)
        {
            case 1:
                id = InvestmentPurchaseID_1;
                break;
            case 2:
                id = InvestmentPurchaseID_2;
                break;
			default:
                id = InvestmentPurchaseID_3;
                break;
        }

        if (!itemDict.ContainsKey(id))
        {
            return null;
        }

        return itemDict[id];
	}
}
