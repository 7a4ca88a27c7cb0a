/*
 * One game's sales block, wrapping a PanelGraphics chart and a fans section whose visibility
 * decides the block's height.
 */
using UnityEngine;

public class PanelGameSale : MonoBehaviour
{
    [SerializeField]
    PanelGraphics PanelGraphics;
    [SerializeField]
    GameObject PanelFans;

    public bool isFansActive{
        get{
            return PanelFans.activeSelf;
        }
    }

    public void ClearAllContent()
    {
        PanelGraphics.ClearAllContent();
    }

    public float GetContentHeight()
    {
        //public/fans active 280 inactive 240
        return PanelFans.activeSelf ? 280 : 240;
    }

    public void UpdateSale(int amount, int gameID = -1)
    {
        PanelGraphics.UpdateSales(amount, gameID);
    }

    /// <summary>
    /// Hides the fans section and shrinks the block by 40, which matches the drop from 280 to 240
    /// that GetContentHeight reports.
    /// </summary>
    public void UpdateContent()
    {
        PanelFans.SetActive(false);
        RectTransform mRect = GetComponent<RectTransform>();
        mRect.sizeDelta = mRect.sizeDelta - new Vector2(0f, 40f);
    }
}
