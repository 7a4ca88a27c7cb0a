using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 可滑动列表的内容节点：按 GridLayoutGroup 的格子大小设置自身尺寸，并可滑到指定项
/// </summary>
public class SlideablePanel : MonoBehaviour
{
    [SerializeField]
    private float MoveTime = 0.3f;

    private bool isVertical;
    private int lastCount = -1;
    private int moveVersion;
    private bool hasOrigin;
    private Vector2 origin;

    void Awake()
    {
        CheckOrigin();
    }

    /// <summary>
    /// 横向列表：宽度为 count 列格子（两行的列表传入列数）
    /// </summary>
    public void UpdateHorizontalSize(int count, bool forceUpdate = false)
    {
        if (!forceUpdate && !isVertical && count == lastCount)
        {
            return;
        }
        isVertical = false;
        lastCount = count;
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 cell = GetComponent<GridLayoutGroup>().cellSize;
        rect.sizeDelta = new Vector2(count * cell.x, rect.sizeDelta.y);
    }

    /// <summary>
    /// 竖向列表：高度为 count 行格子
    /// </summary>
    public void UpdateVerticalSize(int count)
    {
        isVertical = true;
        lastCount = count;
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 cell = GetComponent<GridLayoutGroup>().cellSize;
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, count * cell.y);
    }

    /// <summary>
    /// 滑到第 index 项，isAnimate 为 true 时滑动过去
    /// </summary>
    public void JumpToIndex(int index, bool isAnimate)
    {
        CheckOrigin();
        Vector2 target = GetIndexPosition(index);
        moveVersion++;
        if (isAnimate && gameObject.activeInHierarchy)
        {
            StartCoroutine(MoveTo(target, moveVersion));
        }
        else
        {
            GetComponent<RectTransform>().anchoredPosition = target;
        }
    }

    /// <summary>
    /// 回到起始位置
    /// </summary>
    public void ResetPosition()
    {
        CheckOrigin();
        moveVersion++;
        GetComponent<RectTransform>().anchoredPosition = origin;
    }

    void CheckOrigin()
    {
        if (!hasOrigin)
        {
            hasOrigin = true;
            origin = GetComponent<RectTransform>().anchoredPosition;
        }
    }

    // 第 index 项移到可视区域起点，但不超出内容范围
    Vector2 GetIndexPosition(int index)
    {
        RectTransform rect = GetComponent<RectTransform>();
        RectTransform view = transform.parent as RectTransform;
        Vector2 cell = GetComponent<GridLayoutGroup>().cellSize;
        if (isVertical)
        {
            float viewHeight = view != null ? view.rect.height : 0;
            float maxOffset = Math.Max(0, rect.sizeDelta.y - viewHeight);
            float offset = Math.Min(Math.Max(0, index * cell.y), maxOffset);
            return new Vector2(origin.x, origin.y + offset);
        }
        else
        {
            float viewWidth = view != null ? view.rect.width : 0;
            float maxOffset = Math.Max(0, rect.sizeDelta.x - viewWidth);
            float offset = Math.Min(Math.Max(0, index * cell.x), maxOffset);
            return new Vector2(origin.x - offset, origin.y);
        }
    }

    IEnumerator MoveTo(Vector2 target, int version)
    {
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 start = rect.anchoredPosition;
        float time = 0;
        while (time < MoveTime && version == moveVersion)
        {
            time += Time.deltaTime;
            float t = Math.Min(1, time / MoveTime);
            rect.anchoredPosition = new Vector2(start.x + (target.x - start.x) * t, start.y + (target.y - start.y) * t);
            yield return null;
        }
        if (version == moveVersion)
        {
            rect.anchoredPosition = target;
        }
    }
}
