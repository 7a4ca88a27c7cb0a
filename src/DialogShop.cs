/*
 * Builds the shop dialog. It first sets the title sprite for the current language, then lays out
 * the items from ShopManager two per row: each odd item creates a row container from Proty, and
 * the next item is placed beside it in that row. After all rows exist, a coroutine waits 0.1
 * seconds and then passes the row count to the SlideablePanel for sizing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogShop : MonoBehaviour
{
    [SerializeField]
    GameObject ItemProty;

    [SerializeField]
    Image ImgTitle;
    [SerializeField]
    Sprite SpriteCN;
    [SerializeField]
    Sprite SpriteEN;
    [SerializeField]
    SlideablePanel PanelItem;

    [SerializeField]
    GameObject Proty;

    private void Start()
    {
        InitItems();
    }

    private void InitItems()
    {
        List<PurchaseItem> shopItemList = ShopManager.Instance.GetShopItemList();

        var sprite = ConfigSaveFile.Instance.IsChinese ? SpriteCN : SpriteEN;
        ImgTitle.sprite = sprite;
        ImgTitle.GetComponent<RectTransform>().sizeDelta = sprite.rect.size;

        Debug.Log("ShopList Count:" + shopItemList.Count);
        int index = 0;
        GameObject lastParentProty = null;
        foreach (var item in shopItemList)
        {
            index++;
            float offset = 0F;
            // index is 1-based here. Items 1, 3 and 5 open a new row at offset 0, while items 2, 4
            // and 6 reuse the last row and shift 386 units right.
            if (index % 2 != 0)
            {
                lastParentProty = Instantiate(this.Proty, PanelItem.transform);
                lastParentProty.SetActive(true);
            }
            else
            {
                offset = 386;
            }

            var obj = Instantiate(ItemProty, lastParentProty.transform);
            obj.transform.localPosition += new Vector3(offset, 0F);
            obj.GetComponent<ShopItem>().InitWithInfo(item);
        }
        StartCoroutine(UpdateSize(PanelItem.transform.childCount));
    }

    private IEnumerator UpdateSize(int count)
    {
        yield return new WaitForSeconds(0.1f);
        PanelItem.UpdateHorizontalSize(count, forceUpdate: false);
    }
}
