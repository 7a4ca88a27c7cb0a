using UnityEngine.UI;

/// <summary>
/// 按钮与标题上的特殊文字，用法同 Text
/// </summary>
public class SpecialText : Text
{
}
