using UnityEngine.UI;

/// <summary>
/// 带阴影的按钮，调用方设置它的 interactable
/// </summary>
public class ShadowButton : Button
{
}
