/*
 * Shows the progress of a timed job. It adds one step on each onSecondUpdate from GameTimeLoop and
 * destroys itself once the count reaches the total. Only Making shows the boost button, which is
 * enabled each frame only while a boost video is ready. A watched video calls
 * GameDevelopManager.BoostWithVideo and then resets the count from its currentDevelopTime.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 进度条：研发、研究、培训
/// It counts the game seconds as the working manager does and closes when the work ends.
/// </summary>
public class DialogProcessing : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Image imgProgress;
    [SerializeField]
    private Text txtProgress;
    [SerializeField]
    private Button btnBoost;

    private ProcessingType mType;
    private float mCurrent;
    private float mTotal;

    public void InitWithInfo(ProcessingType type, float current, float total)
    {
        mType = type;
        mCurrent = current;
        mTotal = total;

        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        switch (type)
        {
            case ProcessingType.Making:
                txtTitle.text = isChinese ? "游戏研发中" : "Developing";
                break;
            case ProcessingType.Researching:
                txtTitle.text = isChinese ? "技术研究中" : "Researching";
                break;
            case ProcessingType.Trainning:
                txtTitle.text = isChinese ? "员工培训中" : "Training";
                break;
        }
        btnBoost.GetComponentInChildren<Text>().text = isChinese ? "看视频加速" : "Speed up";
        btnBoost.gameObject.SetActive(type == ProcessingType.Making);
        btnBoost.onClick.AddListener(OnClickBoost);

        // The caller supplies both the current count and the total, so a dialog opened partway
        // through starts at the job's real position.
        Singleton<GameTimeLoop>.Instance.onSecondUpdate.AddListener(UpdateSecond);
        UpdateProgress();
    }

    void Update()
    {
        if (mType == ProcessingType.Making)
        {
            // Polled every frame, so the button turns on as soon as a video becomes ready.
            btnBoost.interactable = Singleton<AdsManager>.Instance.isAdsReady(VideoType.Boost);
        }
    }

    void UpdateSecond(GameTimeLoop.FormatTime time)
    {
        mCurrent++;
        UpdateProgress();
        // Example: with a total of 24 and a current count of 20, four ticks later the count
        // reaches 24, the bar shows 100% and the dialog closes.
        if (mCurrent >= mTotal)
        {
            Destroy(gameObject);
        }
    }

    void UpdateProgress()
    {
        // A total of 0 or less shows a full bar instead of dividing by zero. For example, 9 of 24
        // gives 0.375, and the cast below turns 37.5 into the text 37%.
        imgProgress.fillAmount = mTotal > 0 ? mCurrent / mTotal : 1;
        txtProgress.text = (int)(imgProgress.fillAmount * 100) + "%";
    }

    void OnClickBoost()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<AdsManager>.Instance.ShowVideoAds(VideoType.Boost, () =>
        {
            Singleton<GameDevelopManager>.Instance.BoostWithVideo();
            // Resynced from the manager rather than adding the boost locally, so the bar matches
            // the job's own count.
            mCurrent = Singleton<GameDevelopManager>.Instance.currentDevelopTime;
            UpdateProgress();
        });
    }
}
