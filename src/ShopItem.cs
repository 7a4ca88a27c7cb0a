/*
 * One shop card. It fills the name, item sprite, reward text and price from a PurchaseItem, and a
 * click plays the click sound and asks ShopManager to buy the stored item. The reward text uses
 * inline quad tags to draw the money and SC icons before the numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    [SerializeField]
    Text txtName;
    [SerializeField]
    Image imgItem;
    [SerializeField]
    Text txtAmount;
    [SerializeField]
    Button btnPurchase;
    [SerializeField]
    Text txtPrice;
    [SerializeField]
    Text txtMark;

    PurchaseItem mInfo;

    public void InitWithInfo(PurchaseItem info)
    {
        mInfo = info;
        txtName.text = info.Name;
        if (!ConfigSaveFile.Instance.IsChinese)
        {
            txtName.fontSize = 24;
            // English names get a smaller font and move up 5 units.
            txtName.transform.localPosition += new Vector3(0F, 5F);
        }

        var sprite = ShopManager.Instance.ItemSprite[info.type];
        imgItem.sprite = sprite;
        imgItem.GetComponent<RectTransform>().sizeDelta = sprite.rect.size;
        string amount = string.Empty;
        string MoneyMask = "<quad name=iconMoney size=36 width=1 />";
        string SCMask = "<quad name=iconSC size=36 width=1 />";
        txtAmount.fontSize = 36;
        // The type picks the reward text. Type 0 shows money and SC, 1 only SC, 2 only money, and
        // 3 and 4 a validity period in years from extraNum at font size 30. Any other type leaves
        // the text empty.
        switch (info.type)
        {
            //金钱和道具
            case 0:
                amount = MoneyMask + Tools.FormatMoney(info.addMoney) + "   "
                    + SCMask + info.addSc;
                break;
            //道具
            case 1:
                amount = SCMask + info.addSc;
                break;
            //金钱
            case 2:
                amount = MoneyMask + Tools.FormatMoney(info.addMoney);
                break;
            //获取游戏
            case 3:
            case 4:
                bool isCN = ConfigSaveFile.Instance.IsChinese;
                string Desc_CN = "有效期{0}年";
                string Desc_EN = "Valid for {0} years";
                amount = string.Format(isCN ? Desc_CN : Desc_EN, info.extraNum);
                txtAmount.fontSize = 30;
                break;
        }
        txtAmount.text = amount;
        btnPurchase.onClick.AddListener(OnClickPurchase);
        Tools.FormatMoneyUI(txtPrice, txtMark, info.Price);
    }

    void OnClickPurchase()
    {
        AudioManager.Instance.PlayClickAudio();
        ShopManager.Instance.PurchaseShopItem(mInfo);
    }
}
