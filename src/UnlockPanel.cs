/*
 * Button that shows a rewarded ad for one VideoType and displays progress toward that category's
 * unlock and how much of its allowance is used. StartWithUnlockType must set the type first; until
 * then CurType is None, AdsManager reports no ad ready, and the button stays disabled. A rewarded
 * close runs the callback, which records the watch in LiverpoorManager and raises onUpdateState.
 * The texts change only when UpdateProgress runs again through StartWithUnlockType or
 * CheckProgress.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockPanel : MonoBehaviour
{
    [SerializeField]
    private Text txtProgress;
    [SerializeField]
    private Image imgProgress;
    [SerializeField]
    private Text descUnlock;
    [SerializeField]
    private Text txtLeftTime;
    private Button Button;
    public Event.EventWithOutParam onUpdateState;
    bool isTimeLeft = true;
    private VideoType CurType = VideoType.None;

    void Awake()
    {
        Button = GetComponent<Button>();
        Button.onClick.AddListener(OnClickShow);
    }

    public void StartWithUnlockType(VideoType type)
    {
        CurType = type;
        descUnlock.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "解锁" : "Unlock";
        UpdateProgress();
    }

    // Update is called once per frame
    void Update()
    {
        if (isTimeLeft)
        {
            // Rechecked every frame because ad readiness changes whenever a load finishes or an ad
            // is shown.
            Button.interactable = Singleton<AdsManager>.Instance.isAdsReady(CurType);
        }
        else
        {
            Button.interactable = false;
        }
    }

    private void OnClickShow()
    {
        Singleton<AdsManager>.Instance.ShowVideoAds(CurType, () =>
        {
            // CurType is read when the callback runs, after the ad closes.
            Singleton<LiverpoorManager>.Instance.WatchedAds(CurType);
            onUpdateState.Invoke();
        });
    }

    public void CheckProgress()
    {
        UpdateProgress();
    }

    private void UpdateProgress()
    {
        float amount = 0;
        float all = 0;
        int leftTime = 0;
        int TotalTime = 0;

        switch (CurType)
        {
            case VideoType.Office:
                amount = Singleton<LiverpoorManager>.Instance.LiverConfig.officeCount;
                all = LiverpoorManager.OfficeMaxTime;
                leftTime = Singleton<LiverpoorManager>.Instance.LiverConfig.officeLeft;
                TotalTime = LiverpoorManager.OfficeDefaultTime;
                break;
            case VideoType.Market:
                amount = Singleton<LiverpoorManager>.Instance.LiverConfig.marketCount;
                all = LiverpoorManager.MarketMaxTime;
                leftTime = Singleton<LiverpoorManager>.Instance.LiverConfig.marketLeft;
                TotalTime = LiverpoorManager.MarketDefaultTime;
                break;
            case VideoType.Train:
                amount = Singleton<LiverpoorManager>.Instance.LiverConfig.trainCount;
                all = LiverpoorManager.TrainMaxTime;
                leftTime = Singleton<LiverpoorManager>.Instance.LiverConfig.trainLeft;
                TotalTime = LiverpoorManager.TrainDefaultTime;
                break;
            default:
                break;
        }

        txtProgress.text = amount + "/" + all;
        // For None, all stays 0, and the guard keeps the fill at 0 instead of dividing by zero. An
        // office count of 12 gives "12/50" and a fill of 0.24.
        imgProgress.fillAmount = all != 0 ? (amount / all) : 0;

        // Shows used of total: 1 left of 3 gives "2/3", and 0 left gives "3/3" and disables the
        // button.
        txtLeftTime.text = (TotalTime - leftTime) + "/" + TotalTime;
        isTimeLeft = leftTime > 0;
    }
}
