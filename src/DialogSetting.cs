/*
 * Lets the player flip the language, music and sound flags stored on ConfigSaveFile. Each handler
 * flips one flag, and UpdateUI then rewrites every label from the current flags, so this dialog's
 * own texts switch language at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置界面：语言、音乐、音效
/// </summary>
public class DialogSetting : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Button btnLanguage;
    [SerializeField]
    private Text txtLanguage;
    [SerializeField]
    private Button btnMusic;
    [SerializeField]
    private Text txtMusic;
    [SerializeField]
    private Button btnAudio;
    [SerializeField]
    private Text txtAudio;
    [SerializeField]
    private Button btnClose;

    void Start()
    {
        btnLanguage.onClick.AddListener(OnClickLanguage);
        btnMusic.onClick.AddListener(OnClickMusic);
        btnAudio.onClick.AddListener(OnClickAudio);
        btnClose.onClick.AddListener(OnClickClose);
        UpdateUI();
    }

    void UpdateUI()
    {
        var config = Singleton<ConfigSaveFile>.Instance;
        bool isChinese = config.IsChinese;
        txtTitle.text = isChinese ? "设置" : "Setting";
        txtLanguage.text = isChinese ? "语言：中文" : "Language: English";
        txtMusic.text = isChinese ? (config.IsMusicOn ? "音乐：开" : "音乐：关") : (config.IsMusicOn ? "Music: On" : "Music: Off");
        txtAudio.text = isChinese ? (config.IsAudioOn ? "音效：开" : "音效：关") : (config.IsAudioOn ? "Sound: On" : "Sound: Off");
    }

    void OnClickLanguage()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<ConfigSaveFile>.Instance.IsChinese = !Singleton<ConfigSaveFile>.Instance.IsChinese;
        UpdateUI();
    }

    void OnClickMusic()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<ConfigSaveFile>.Instance.IsMusicOn = !Singleton<ConfigSaveFile>.Instance.IsMusicOn;
        UpdateUI();
    }

    void OnClickAudio()
    {
        // Here the flag flips before the click sound is requested, the reverse of the order in the
        // other two handlers.
        Singleton<ConfigSaveFile>.Instance.IsAudioOn = !Singleton<ConfigSaveFile>.Instance.IsAudioOn;
        Singleton<AudioManager>.Instance.PlayClickAudio();
        UpdateUI();
    }

    /// <summary>
    /// Closing just destroys the dialog; the flags were already stored by each toggle.
    /// </summary>
    void OnClickClose()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Destroy(gameObject);
    }
}
