/*
 * Fills a news popup with localized title and button text plus the given content. It records the
 * content as the last news and destroys the popup on confirm.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelNews : MonoBehaviour
{
    [SerializeField] private Text txtTitle;
    [SerializeField] private Text txtContent;
    [SerializeField] private Button BtnConfirm;
    [SerializeField] private SpecialText txtConfirm;

    public void InitWithInfo(string content)
	{
		bool bChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
		txtTitle.text = bChinese ? "新闻" : "News";
        txtConfirm.text = bChinese ? "确认" : "Confirm";
		txtContent.text = content;
		// Each call adds another listener to BtnConfirm.
		BtnConfirm.onClick.AddListener(OnClickConfirm);
		Singleton<IndustryTrendManager>.Instance.SetLastNews(content);
	}

	void OnClickConfirm()
    {
		Singleton<AudioManager>.Instance.PlayClickAudio();
		Destroy(gameObject);
	}
}
