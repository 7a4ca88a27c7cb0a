/*
 * Wraps one AdMob rewarded video and pays its reward through a caller's callback. Start
 * initializes the SDK, hooks the ad events and requests an ad after a one-second delay, and the
 * load handlers keep isVideoAdsReady current. ShowVideoAds saves the callback and video type,
 * pauses GameTimeLoop for Boost videos and shows the ad. The reward event only sets a flag. The
 * close handler resumes the loop, pays through GetVideoAward if that flag was set, and requests
 * the next ad, so the callback runs after the ad is dismissed.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using GoogleMobileAds.Api;
/// <summary>
/// Concrete subclass of the generic UnityEvent so a string-carrying event can be serialized and
/// wired in the Inspector.
/// </summary>
[Serializable] public class EventVideoAdsWatchedWithParam : UnityEvent<string> { }
public class AdsManager : Singleton<AdsManager>
{
    private readonly string ADMOB_ID = "YOUR_ADMOB_APP_ID";
    private readonly string ADMOB_UNIT_ID = "YOUR_ADMOB_REWARDED_UNIT_ID";
    private RewardBasedVideoAd mAdmobRewardVideo;
    private bool isVideoAdsReady;
    private bool isVideoAdsReward;

    private string mVideoParam = string.Empty;
    public EventVideoAdsWatchedWithParam eventVideoAdsWatchedWithParam;
    private UnityAction tempAction;
    private VideoType mVideoType = VideoType.None;
    private bool _isVideoAwardAble = false;
    // Use this for initialization
    void Start()
    {
        InitVideo();
    }

    private void InitVideo()
    {
        MobileAds.Initialize(ADMOB_ID);
        mAdmobRewardVideo = RewardBasedVideoAd.Instance;
        // Handlers are attached before the first request so the load result cannot be missed.
        mAdmobRewardVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        mAdmobRewardVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        mAdmobRewardVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        mAdmobRewardVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        mAdmobRewardVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        mAdmobRewardVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        RequestRewardBasedVideo();
    }

    private void RequestRewardBasedVideo()
    {
        StartCoroutine(RequestVideo());
    }

    private IEnumerator RequestVideo()
    {
        // Every request waits one second first, including retries after a failed load.
        yield return new WaitForSeconds(1f);
        AdRequest request = new AdRequest.Builder().Build();
        mAdmobRewardVideo.LoadAd(request, ADMOB_UNIT_ID);
    }

    private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        isVideoAdsReady = true;
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        isVideoAdsReady = false;
        // Retries with no attempt limit, each spaced by the one-second wait in RequestVideo.
        RequestRewardBasedVideo();
    }

    void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {

    }

    void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {

    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        isVideoAdsReward = true;
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if (mVideoType == VideoType.Boost)
        {
            Singleton<GameTimeLoop>.Instance.IsLoopStart = true;
        }
        // Pays only if OnAdRewarded set the flag during this showing; otherwise the close just
        // resumes the loop and reloads.
        if (isVideoAdsReward)
        {
            GetVideoAward();
        }
        RequestRewardBasedVideo();
    }

    public bool isAdsReady(VideoType type)
    {
        // None never counts as ready, so a caller with no type never gets an ad.
        if(type == VideoType.None)
        {
            return false;
        }
        return isVideoAdsReady;
    }

    public void ShowVideoAds(VideoType type, UnityAction action)
    {
        tempAction = action;
        mVideoType = type;
        if (type == VideoType.Boost)
        {
            Singleton<GameTimeLoop>.Instance.IsLoopStart = false;
        }
        mAdmobRewardVideo.Show();
        // Both flags are cleared after Show: readiness waits for the next OnAdLoaded, and a reward
        // from an earlier showing cannot pay this one.
        isVideoAdsReady = false;
        isVideoAdsReward = false;
    }

    private void GetVideoAward()
    {
        // The callback is dropped after one call, so a later close or VideoAdsComplete cannot
        // repeat it.
        if (tempAction != null)
        {
            tempAction();
            tempAction = null;
        }
        eventVideoAdsWatchedWithParam.Invoke(mVideoParam);
        mVideoParam = string.Empty;
        _isVideoAwardAble = false;
        isVideoAdsReward = false;
        isVideoAdsReady = false;
    }

    public void VideoAdsComplete(string s)
    {
        // Pays through GetVideoAward at once, without checking isVideoAdsReward.
        VideoAdsFinish();
    }

    void VideoAdsFinish(bool withClose = true)
    {
        if (withClose)
        {
            GetVideoAward();
        }
        else
        {
            _isVideoAwardAble = true;
        }
    }
}
