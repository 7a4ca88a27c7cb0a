/*
 * Singleton that plays background music on its GameObject's AudioSource, muted according to the
 * music setting in ConfigSaveFile, with the track picked from a serialized clip array.
 */
using UnityEngine;

public class BGMManager : Singleton<BGMManager>
{

    AudioSource audioSource;
    [SerializeField]
    AudioClip[] audioClips;

    private void Start()
    {
        name = this.GetType().Name;
        audioSource = GetComponent<AudioSource>();
        OnMusicChanged(ConfigSaveFile.Instance.IsMusicOn);
        ConfigSaveFile.Instance.onMusicChanged.AddListener(OnMusicChanged);

        StartBgm = true;
        PlayBGM(BGMType.Common);
    }

    public bool StartBgm
    {
        set
        {
            if (value)
                audioSource.Play();
            else
                audioSource.Stop();
        }
    }

    void OnMusicChanged(bool isMusicOn)
    {
        audioSource.mute = !isMusicOn;
    }

    /// <summary>
    /// The BGMType value is used directly as an array index, so audioClips needs a clip at every
    /// enum position. The new track starts after a 1.5 second delay.
    /// </summary>
    public void PlayBGM(BGMType type)
    {
        audioSource.Stop();
        audioSource.clip = audioClips[(int)type];
        audioSource.PlayDelayed(1.5f);
    }
}
