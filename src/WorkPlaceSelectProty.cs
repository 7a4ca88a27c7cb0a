/*
 * Shows one workplace with its requirements or price, its staff count and an accept button that
 * calls PanelWorkPlace.OnClickPurchase for it. InitWithInfo stores the place, and Refresh rebuilds
 * the view from the player's current workplace id, money and tech points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class WorkPlaceSelectProty : MonoBehaviour
{
    [SerializeField] private Text txtName;
    [SerializeField] private Text txtUnlockSC;
    [SerializeField] private Text txtUnlockMoney;
    [SerializeField] private Text txtStuffMax;
    [SerializeField] private Button btnAccept;
    [SerializeField] private Image ImgSelect;

    WorkPlace mInfo;
    public void InitWithInfo(WorkPlace info)
    {
        mInfo = info;

        Refresh();
    }
    public void Refresh()
    {
        WorkPlace info = mInfo;

        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtName.text = isChinese ? info.name : info.nameEN;

        // purchaseID 0 means the place is unlocked with tech points and money, and both are
        // listed; otherwise the tech-point line is hidden and a price is shown.
        if (info.purchaseID == 0)
        {
            string key = isChinese ? "需要科技点数:{0}" : "Require SC point:{0}";
            txtUnlockSC.text = string.Format(key, info.unlockSC);

            string moneyKey = isChinese ? "需要金币:{0}" : "Require money:{0}";
            txtUnlockMoney.text = string.Format(moneyKey, Tools.FormatMoney(info.unlockMoney, 0, false));
        }
        else
        {
            txtUnlockSC.gameObject.SetActive(false);

            string buyKey = isChinese ? "￥{0}" : "${0}";
            // The Chinese price uses unlockMoney after ￥, the English one uses unlockSC after $.
            txtUnlockMoney.text = string.Format(buyKey, isChinese? info.unlockMoney:info.unlockSC);
        }

        string keyStuff = isChinese ? "员工人数:{0}" : "Stuff Number:{0}";
        txtStuffMax.text = string.Format(keyStuff, info.maxStuff);


        // Cleared first so repeated Refresh calls leave a single listener.
        btnAccept.onClick.RemoveAllListeners();
        btnAccept.onClick.AddListener(()=>Singleton<PanelWorkPlace>.Instance.OnClickPurchase(info));

        int curWordPlace = Singleton<PlayerData>.Instance.CurrentData.workPlaceID;
        // Earlier places get no button. The current place shows only the select mark. The next
        // place or a purchasable one is clickable if it is purchasable or affordable. Further
        // places are shown but disabled. Example: with current place 2, id 3 can be enabled, while
        // id 4 with purchaseID 0 is shown disabled.
        if (info.id < curWordPlace)
        {
            btnAccept.gameObject.SetActive(false);
            ImgSelect.gameObject.SetActive(false);
        }
        else if (info.id == curWordPlace)
        {
            btnAccept.gameObject.SetActive(false);
            ImgSelect.gameObject.SetActive(true);
        }
        else if (info.id == curWordPlace+1 || info.purchaseID != 0)
        {
            btnAccept.gameObject.SetActive(true);
            btnAccept.interactable = (info.purchaseID != 0) || (Tools.CheckIsMoneyEnought(info.unlockMoney) && Singleton<PlayerData>.Instance.CurrentData.currentSC >= info.unlockSC);
            ImgSelect.gameObject.SetActive(false);
        }
        else
        {
            btnAccept.gameObject.SetActive(true);
            btnAccept.interactable = false;
            ImgSelect.gameObject.SetActive(false);
        }
    }
}
