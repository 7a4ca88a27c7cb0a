/*
 * Runs the title screen: it wires the start and settings buttons, clears any open dialogs, and
 * keeps the start label and logos in the current language. The start button loads the latest save
 * when one exists and otherwise opens the create-file dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleManagers : MonoBehaviour
{
    [SerializeField]
    Button btnStart;
    [SerializeField]
    Button btnSetting;
    [SerializeField]
    SpecialText txtStart;
    [SerializeField]
    GameObject LogoCN;
    [SerializeField]
    GameObject LogoEN;

	private void Start()
	{
        btnStart.onClick.AddListener(OnClickStart);
        btnSetting.onClick.AddListener(OnClickSetting);

        Singleton<DialogManager>.Instance.RemoveAllDialog(true);
        // The first language read waits until the end of the frame, and only after it is the
        // change listener attached.
        StartCoroutine(CheckLang());
	}

    IEnumerator CheckLang()
	{
        yield return new WaitForEndOfFrame();
        UpdateLang(Singleton<ConfigSaveFile>.Instance.IsChinese);
        Singleton<ConfigSaveFile>.Instance.onLanguageChanged.AddListener(UpdateLang);
	}

    void UpdateLang(bool isChinese)
	{
        txtStart.text = isChinese ? "开始游戏" : "Start Game";
        txtStart.fontSize = isChinese ? 52 : 48;
        // Exactly one of the two logos is active at any time.
        LogoCN.SetActive(isChinese);
        LogoEN.SetActive(!isChinese);
	}

    /// <summary>
    /// 点击开始游戏
    /// </summary>
    void OnClickStart()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();

        // An existing save takes priority, so the create dialog appears only when no player file
        // is found.
        if (Singleton<PlayerFileManager>.Instance.IsPlayerFileExist())
        {
            Singleton<PlayerFileManager>.Instance.ReadLatestPlayerFile();
        }
        else
        {
            Singleton<DialogManager>.Instance.ShowCreateFile();
        }
    }

    /// <summary>
    /// 点击设置
    /// </summary>
    void OnClickSetting()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();

        Singleton<DialogManager>.Instance.ShowSetting();
    }
}
