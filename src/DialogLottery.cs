/*
 * Drives the lottery wheel dialog. Start wires the free and video buttons, the dialog close event
 * and LotteryManager's time event, and shows the art for the current language. A spin draws its
 * prize at once through LotteryManager, and Update spins the pointer fast for two seconds. The
 * ShowResult coroutine then slows the pointer onto an angle inside the prize's sector and grants
 * the prize. isRollReady blocks both buttons for the whole spin, and CurrentResult stays set until
 * the prize is granted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DialogLottery : MonoBehaviour
{
    [SerializeField] private Transform ImgPointer;
    [SerializeField] private GameObject LangCN;
    [SerializeField] private GameObject LangEN;
    [SerializeField] private Button btnFree;
    [SerializeField] private Button btnVideo;
    [SerializeField] private Text txtCountDown;
    [SerializeField] private SpecialText txtFree;
    [SerializeField] private SpecialText txtVideo;

    private bool isRollReady = false;
    private bool isPointerRunning = false;
    private LotteryItem CurrentResult;

    void Start()
    {
        btnFree.onClick.AddListener(OnClickFree);
        btnVideo.onClick.AddListener(OnClickVideo);
        GetComponent<DialogBase>().onDialogClose.AddListener(OnClose);
        Singleton<LotteryManager>.Instance.OnTimeUpdate.AddListener(UpdateTime);
        UpdateTime();
        var bChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        LangCN.SetActive(bChinese);
        LangEN.SetActive(!bChinese);
    }

    void UpdateTime()
    {
        var countDown = Singleton<LotteryManager>.Instance.CountDown;
        var FreeLeftTime = Singleton<LotteryManager>.Instance.LeftFreeTime;
        var VideoLeftTime = Singleton<LotteryManager>.Instance.LeftVideoTime;

        txtFree.text = string.Format("{0}/{1}", FreeLeftTime, ConstantData.LOTTERY_FREE_TIME);
        txtVideo.text = string.Format("{0}/{1}", VideoLeftTime, ConstantData.LOTTERY_VIDEO_TIME);
        txtCountDown.text = string.Format("({0})", Tools.FormatMinuteTime(countDown));
    }

    void OnClickFree()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        StartCoroutine(ShowResult(true));
    }

    void OnClickVideo()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // The spin starts inside the callback passed to ShowVideoAds, not directly on click.
        Singleton<AdsManager>.Instance.ShowVideoAds(VideoType.Lottery, () =>
        {
            StartCoroutine(ShowResult(false));
        });
    }

    IEnumerator ShowResult(bool bFree)
    {
        isRollReady = true;
        isPointerRunning = true;

        // Drawing here already spends the free or video use, before the pointer has moved.
        CurrentResult = Singleton<LotteryManager>.Instance.GetLotteryItem(bFree);

        yield return new WaitForSeconds(2f);

        isPointerRunning = false;
        if (CurrentResult != null)
        {
            float destiny = Random.Range(CurrentResult.StartEdge, CurrentResult.EndEdge);//目标角度

            Quaternion targetAngels = Quaternion.Euler(0, 0, destiny);

            // Speeds are in degrees per second, and a negative value turns the pointer clockwise.
            // minSpeed keeps it from slowing below 45.
            var speed = -180f;
            var minSpeed = -45f;
            var intervalSpeed = 1f;
            var currentRotZ = ImgPointer.rotation.eulerAngles.z;
            var targetZ = targetAngels.eulerAngles.z;
            // distance is the clockwise angle left to the target. For example, current 30 and
            // target 200 give 30 - 200 + 360 = 190 degrees.
            var plus = currentRotZ < targetZ ? 360 : 0;
            var distance = currentRotZ - targetZ + plus;
            // Speed is planned to fall linearly from 180 to 0 over 2×distance/180 seconds. For 190
            // degrees that is about 2.11 s; at 60 fps costFrame = 127, so each frame adds about
            // 1.42 to speed.
            var costTime = distance * 2f / Mathf.Abs(speed);
            var costFrame = (int)(costTime / Time.deltaTime) + 1;
            intervalSpeed = Mathf.Abs(speed) / costFrame;
            // The loop stops within 5 degrees of the target rather than exactly on it.
            while (Quaternion.Angle(targetAngels, ImgPointer.rotation) > 5)
            {
                yield return new WaitForEndOfFrame();
                ImgPointer.Rotate(new Vector3(0f, 0f, speed * Time.deltaTime));
                speed += intervalSpeed;
                speed = speed > minSpeed ? minSpeed : speed;
            }

            yield return new WaitForSeconds(0.5f);
            ShowGet();
        }

        // Clearing CurrentResult keeps OnClose from granting the prize a second time, and clearing
        // isRollReady re-enables the buttons.
        CurrentResult = null;
        isRollReady = false;
    }

    void OnClose(bool b)
    {
        // If the dialog closes during a spin, a prize already drawn is granted here, since its use
        // was already spent.
        if (CurrentResult != null)
        {
            ShowGet();
        }
    }

    void ShowGet()
    {
        Singleton<DialogManager>.Instance.ShowGetItem(Singleton<LotteryManager>.Instance.GetItemIcon(CurrentResult.id), CurrentResult.Name);
        Singleton<LotteryManager>.Instance.GetReward(CurrentResult);
    }

    void Update()
    {
        if (isPointerRunning)
        {
            ImgPointer.Rotate(new Vector3(0f, 0f, -1080 * Time.deltaTime));
        }

        CheckStatus();
    }

    void CheckStatus()
    {
        var FreeLeftTime = Singleton<LotteryManager>.Instance.LeftFreeTime;
        var VideoLeftTime = Singleton<LotteryManager>.Instance.LeftVideoTime;
        var countDown = Singleton<LotteryManager>.Instance.CountDown;

        // This is re-evaluated every frame. The free button needs uses left and a finished
        // cooldown, the video button needs uses left and a ready ad, and neither works during a
        // spin.
        btnFree.interactable = FreeLeftTime > 0 && countDown == 0 && !isRollReady;
        btnVideo.interactable = VideoLeftTime > 0 && !isRollReady && Singleton<AdsManager>.Instance.isAdsReady(VideoType.Lottery);
    }
}
