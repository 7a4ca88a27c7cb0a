/*
 * Builds the table of office locations, keyed by ids 1 to 6, when the component starts, and serves
 * lookups and item sprites by those ids. Start must run before GetInfoWithID, since the dictionary
 * is created there.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 地点管理器
/// </summary>
public class WorkPlaceManager : Singleton<WorkPlaceManager>
{
    public Dictionary<int, WorkPlace> workPlaceDict { get; private set; }

    [SerializeField]
    private Sprite[] items;

    private void Start()
    {
        name = "WorkPlaceManager";

        ReadConfig();
    }

    private void ReadConfig()
    {
        workPlaceDict = new Dictionary<int, WorkPlace>();

        List<WorkPlace> list = new List<WorkPlace>() {
            new WorkPlace(){ id = 1, name = "车库", nameEN = "Garage", unlockMoney = 0, unlockSC = 0, payment = 0, purchaseID = 0, maxStuff = 0},
            new WorkPlace(){ id = 2, name = "普通写字楼", nameEN = "Ordinary office", unlockMoney = 500000, unlockSC = 10, payment = 50000, purchaseID = 0, maxStuff = 2},
            new WorkPlace(){ id = 3, name = "高档写字楼", nameEN = "Upscale office", unlockMoney = 1000000, unlockSC = 100, payment = 100000, purchaseID = 0, maxStuff = 3},
            new WorkPlace(){ id = 4, name = "中心区写字楼", nameEN = "Central office", unlockMoney = 5000000, unlockSC = 300, payment = 500000, purchaseID = 0, maxStuff = 4},
            new WorkPlace(){ id = 5, name = "CBD写字楼", nameEN = "CBD office", unlockMoney = 20000000, unlockSC = 800, payment = 1000000, purchaseID = 0, maxStuff = 6},
            
        };

        // Office 6 depends on the purchase switch. With purchases on, it needs no money or
        // popularity and pays 800000 each month. Otherwise it needs 1000 unlockSC and pays
        // 1000000. Both versions carry the shop purchase id.
        if (ConstantData.IS_ALLOW_PURCHASE)
        {
            // 若开启了内购 - 通过内购解锁
            list.Add(new WorkPlace() { id = 6, name = "海景办公大楼", nameEN = "Sea view office", unlockMoney = 0, unlockSC = 0, payment = 800000, purchaseID = ShopManager.WorkPlacePurchaseID, maxStuff = 8 });
        }
        else
        {
            // 未开启内购 - 直接人气解锁 
            list.Add(new WorkPlace() { id = 6, name = "海景办公大楼", nameEN = "Sea view office", unlockMoney = 0, unlockSC = 1000, payment = 1000000, purchaseID = ShopManager.WorkPlacePurchaseID, maxStuff = 8 });
        }
        
        foreach (var place in list)
        {
            workPlaceDict.Add(place.id, place);
        }
    }

    public WorkPlace GetInfoWithID(int id)
    {
        // An unknown id throws KeyNotFoundException from the dictionary indexer.
        return workPlaceDict[id];
    }

    public Sprite GetItemPic(int id)
    {
        // 列表index从0开始 - 读表从1开始
        int index = id - 1;
        // Ids 1 to items.Length map to indices from 0 upward, and any id outside that range,
        // including 0, returns null instead of throwing.
        if (index >= items.Length || index < 0)
        {
            return null;
        }

        return items[index];
    }
}
