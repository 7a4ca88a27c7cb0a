using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 可滑动列表的内容节点：按 GridLayoutGroup 的格子大小设置自身尺寸，并可滑到指定项
/// </summary>
public class SlideablePanel : MonoBehaviour
{
    /// <summary>
    /// 横向列表：宽度为 count 列格子（两行的列表传入列数）
    /// </summary>
    public void UpdateHorizontalSize(int count, bool forceUpdate = false)
    {
        RectTransform rect = GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(count * GetComponent<GridLayoutGroup>().cellSize.x, rect.sizeDelta.y);
    }

    /// <summary>
    /// 竖向列表：高度为 count 行格子
    /// </summary>
    public void UpdateVerticalSize(int count)
    {
        RectTransform rect = GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, count * GetComponent<GridLayoutGroup>().cellSize.y);
    }

    /// <summary>
    /// 第 index 项移到起点（横向列表）
    /// </summary>
    public void JumpToIndex(int index, bool isAnimate)
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(-index * GetComponent<GridLayoutGroup>().cellSize.x, 0);
    }

    /// <summary>
    /// 回到起始位置
    /// </summary>
    public void ResetPosition()
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }
}
