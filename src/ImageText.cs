/*
 * Text whose write-only interacterable sets the first active child Image's material to Managers'
 * normal or gray one; nothing changes without either.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图文混排：文字中的 quad 显示为子节点上的图标
/// </summary>
public class ImageText : Text
{
    /// <summary>
    /// 不可用时图标置灰
    /// </summary>
    public bool interacterable
    {
        set
        {
            Image icon = GetComponentInChildren<Image>();
            if (icon == null || Managers.Instance == null) return;
            icon.material = value ? Managers.Instance.NormalMaterial : Managers.Instance.GrayMaterial;
        }
    }
}
