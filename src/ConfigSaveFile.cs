/*
 * Keeps the language, music and sound switches for the whole game and mirrors them in a JSON file
 * under the persistent data path. Start loads the file, or on first run picks defaults and writes
 * them at once. Each property setter stores the value, raises its UnityEvent with the new value so
 * listeners can react, and then rewrites the whole file.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 全局配置存储文件
/// </summary>
public class ConfigSaveFile : Singleton<ConfigSaveFile>
{
    [System.Serializable]
    public class OnLanguageChanged : UnityEvent<bool> { }
    [System.Serializable]
    public class OnMusicChanged : UnityEvent<bool> { }
    [System.Serializable]
    public class OnAudioChanged : UnityEvent<bool> { }

    private bool isChinese;
    private bool isMusicOn;
    private bool isAudioOn;

    public OnLanguageChanged onLanguageChanged;
    public OnMusicChanged onMusicChanged;
    public OnAudioChanged onAudioChanged;
    private void Start()
    {
        name = "ConfigSaveFile";
        ReadConfig();
    }
    /// <summary>
    /// A missing file means first run: Chinese is chosen when the system language name contains
    /// "Chinese", which covers the simplified and traditional variants, and both sound switches
    /// start on.
    /// </summary>
    private void ReadConfig()
    {
        string path = GetConfigPath();
        if (Tools.IsFileExist(path))
        {
            string json = Tools.ReadFile(path, true);
            var data = JsonUtility.FromJson<ConfigData>(json);
            Debug.Log("ReadFuckingConfig:" + json);
            isChinese = data.isChinese;
            isMusicOn = data.isMusicOn;
            isAudioOn = data.isAudioOn;
        }
        else
        {
            string lang = Application.systemLanguage.ToString();
            isChinese = lang.Contains("Chinese");
            isMusicOn = true;
            isAudioOn = true;
            // Writing the file now means later starts take the file branch and keep these
            // defaults.
            SaveConfig();
        }
    }

    /// <summary>
    /// 保存配置
    /// </summary>
    private void SaveConfig()
    {
        var data = new ConfigData() { isChinese = isChinese, isMusicOn = isMusicOn, isAudioOn = isAudioOn };

        var path = GetConfigPath();
        string json = JsonUtility.ToJson(data, true);
        Tools.SaveFile(path, json);
    }

    /// <summary>
    /// 获取配置存储路径
    /// </summary>
    /// <returns></returns>
    private string GetConfigPath()
    {
        return Application.persistentDataPath + "/" + ConstantData.JSON_CONFIG_PATH + ".json";
    }

    public bool IsChinese { get { return isChinese; } 
        // Each setter raises its event and saves even when the new value equals the old one.
        set {
            isChinese = value;
            onLanguageChanged.Invoke(value);
            SaveConfig();
        } }
    public bool IsMusicOn { get { return isMusicOn; }
        set
        {
            isMusicOn = value;
            onMusicChanged.Invoke(value);
            SaveConfig();
        } } 
    public bool IsAudioOn { get { return isAudioOn; }
        set
        {
            isAudioOn = value;
            onAudioChanged.Invoke(value);
            SaveConfig();
        }
    } 

    /// <summary>
    /// Writes the current values without changing any of them.
    /// </summary>
    public void AutoSaveDueAndroid()
    {
        Debug.Log("AutoSaveDebugAndroid");
        SaveConfig();
    }
}
