/*
 * Shows or hides the label on a bottom button and fills it with the Chinese or English name,
 * chosen by the saved language setting.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 底部按钮上的名字
/// </summary>
public class ButtonName : MonoBehaviour
{
    [SerializeField]
    private Text txtName;

    public void SetHide(bool isHide)
    {
        txtName.gameObject.SetActive(!isHide);
    }

    public void SetButtonName(string cn, string en)
    {
        txtName.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? cn : en;
    }
}
