/*
 * Asks whether to buy a development permit for a platform, with texts chosen by the saved language
 * setting. InitWithInfo keeps the platform and fills in the title, message and button labels.
 * Confirm plays the click sound and asks GamePlatformManager to purchase the permit by platform
 * id, while Cancel plays the sound and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogPermit : Singleton<DialogPermit>
{
    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private Text txtContent;

    [SerializeField]
    private Button btnConfirm;

    [SerializeField]
    private Button btnCancel;

    [SerializeField]
    private SpecialText txtConfirm;

    [SerializeField]
    private SpecialText txtCancel;

    private GamePlatform mInfo;

    public void InitWithInfo(GamePlatform info)
    {
        mInfo = info;
        bool chinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = chinese ? "购买许可证" : "Purchase Permit";
        string format =
            chinese ? "你需要一个开发人员许可证，才能够对这个平台进行开发。\n你想支付{0}获得{1}的许可证吗？" : "{0} {1}";
        // In the format, {0} takes the formatted permit cost and {1} the platform name.
        txtContent.text = string.Format(format, Tools.FormatMoney(info.permitCost, 0, true), info.Name);

        txtConfirm.text = chinese ? "是" : "Yes";
        txtCancel.text = chinese ? "否" : "No";

        btnConfirm.onClick.AddListener(OnClickConfirm);
        btnCancel.onClick.AddListener(OnClickCancel);
    }

    private void OnClickConfirm()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<GamePlatformManager>.Instance.PurchasePermit(mInfo.id);
    }

    private void OnClickCancel()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Close();
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
