/*
 * Singleton that plays short UI and event sounds through the single AudioSource on its own
 * GameObject. The source is muted whenever the audio setting in ConfigSaveFile is off. Start
 * applies the current setting and then subscribes to later changes. Each public Play method passes
 * its serialized clip to PlayVeryClip.
 */
using UnityEngine;

public class AudioManager : Singleton<AudioManager>
{
    [SerializeField]
    private AudioClip ClickAudio;
    [SerializeField]
    private AudioClip CommentAudio;
    [SerializeField]
    private AudioClip GameCompletAudio;
    [SerializeField]
    private AudioClip NewsAudio;
    [SerializeField]
    private AudioClip NextClickAudio;
    [SerializeField]
    private AudioClip SaleRecordAudio;

    AudioSource audioSource;

    private void Start()
    {
        name = this.GetType().Name;
        audioSource = GetComponent<AudioSource>();
        OnAudioChanged(ConfigSaveFile.Instance.IsAudioOn);
        ConfigSaveFile.Instance.onAudioChanged.AddListener(OnAudioChanged);
    }

    void OnAudioChanged(bool isAudioOn)
    {
        audioSource.mute = !isAudioOn;
    }

    /// <summary>
    /// The source's clip is replaced before playing, so a new sound cuts off any clip still playing
    /// instead of overlapping it.
    /// </summary>
    void PlayVeryClip(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }

    public void PlayClickAudio()
    {
        PlayVeryClip(ClickAudio);
    }

    public void PlayCommentAudio()
    {
        PlayVeryClip(CommentAudio);
    }

    public void PlayCompletAudio()
    {
        PlayVeryClip(GameCompletAudio);
    }

    public void PlayNewsAudio()
    {
        PlayVeryClip(NewsAudio);
    }

    public void PlayNextClickAudio()
    {
        PlayVeryClip(NextClickAudio);
    }

    public void PlaySaleRecordAudio()
    {
        PlayVeryClip(SaleRecordAudio);
    }
}
