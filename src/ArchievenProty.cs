/*
 * Fills one achievement row from an Archievement record: name and description, a reward label with
 * the rewardSC amount, a locked or unlocked badge, a progress bar with "current/total" text and an
 * optional icon. Language comes from ConfigSaveFile, unlock state from PlayerData, and progress
 * and icons from ArchieveManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchievenProty : MonoBehaviour
{
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtDesc;

    [SerializeField]
    private GameObject ImgReward;
    [SerializeField]
    private Text descReward;
    [SerializeField]
    private Text txtSCPoint;

    [SerializeField]
    private GameObject ImgArchieved;
    [SerializeField]
    private Image ImgIcon;

    [SerializeField]
    private GameObject GOProgress;
    [SerializeField]
    private Image ImgProgress;
    [SerializeField]
    private Text txtProgress;
    [SerializeField]
    private bool IsType2;

    public void InitWithInfo(Archievement info)
    {
        txtName.text = info.Name;
        txtDesc.text = info.Desc;
        var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        // Only the IsType2 layout lets the description shrink to fit (English only) and sizes the
        // title by language.
        if (IsType2)
        {
            txtDesc.resizeTextForBestFit = !isChinese;
            txtName.fontSize = isChinese ? 36 : 32;
        }

        var isUnlock = Singleton<PlayerData>.Instance.IsArchieveUnlock(info.id);
        ImgReward.SetActive(!isUnlock);
        ImgArchieved.SetActive(isUnlock);
        descReward.text = isChinese ? "奖励:" : "Reward:";
        descReward.fontSize = isChinese ? 36 : 28;
        txtSCPoint.text = info.rewardSC.ToString();

        var current = Singleton<ArchieveManager>.Instance.GetProgress(info.id);
        long total = info.progress;
        if (info.mType == ArchievementType.Value)
        {
            // Value-type targets are scaled by 1,000,000 before being compared with the reported
            // progress, e.g. a progress of 5 gives a total of 5,000,000.
            total *= 1000000;
        }

        if (isUnlock)
        {
            // Forcing current to total makes an unlocked row always show a full bar and
            // "total/total".
            current = total;
        }

        var percent = current * 1f / (total * 1f);
        Debug.Log($"progress:{current}\ntotal:{total}\npercent:{percent}");
        ImgProgress.fillAmount = percent;
        txtProgress.text = $"{Tools.FormatMoney(current, 0, false)}/{Tools.FormatMoney(total, 0, false)}";

        var icon = Singleton<ArchieveManager>.Instance.GetArchieveIcon(info.iconIndex);
        // The prefab's sprite stays when the manager returns no icon.
        if (icon)
        {
            ImgIcon.sprite = icon;
        }
    }
}
