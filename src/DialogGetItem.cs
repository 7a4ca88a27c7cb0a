/*
 * A reward popup showing the item's icon and name under a localized title. Its confirm button only
 * plays the click sound and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得道具的展示
/// </summary>
public class DialogGetItem : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Image imgIcon;
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Button btnConfirm;
    [SerializeField]
    private SpecialText txtConfirm;

    public void InitWithInfo(Sprite icon, string itemName)
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "恭喜获得" : "Congratulations";
        txtConfirm.text = isChinese ? "确定" : "OK";
        imgIcon.sprite = icon;
        txtName.text = itemName;
        // Added here and not in Awake, so the button does nothing until InitWithInfo has run.
        btnConfirm.onClick.AddListener(OnClickConfirm);
    }

    void OnClickConfirm()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Destroy(gameObject);
    }
}
