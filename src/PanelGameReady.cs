/*
 * Shows a summary of the finished game and releases it. InitWithGameInfo adds one label-and-value
 * row per fact, looking up genre, theme and platform names by the ids on the GameDevelop and the
 * development time from PlayerData. It then sets the texts and the release listener. Release hands
 * the game to GameDevelopManager.GameRelease and destroys the page.
 */
using UnityEngine;
using UnityEngine.UI;

//游戏制作完成页面
public class PanelGameReady : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private Transform Parent;

    [SerializeField]
    private Text DescProty;

    [SerializeField]
    private Button btnRelease;

    [SerializeField]
    private SpecialText txtRelease;

    GameDevelop mDevelop;

    public void InitWithGameInfo(GameDevelop develop)
    {
        mDevelop = develop;
        bool chinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        InitDescProty(chinese ? "游戏名称:" : "Game Name:", "\"" + develop.name + "\"");
        InitDescProty(chinese ? "游戏类型:" : "Game Type:", GameGenreManager.Instance.genreDict[develop.genreID].Name);
        InitDescProty(chinese ? "游戏主题:" : "Game Theme:", GameThemeManager.Instance.themeDict[develop.themeID].Name);
        InitDescProty(chinese ? "研发时长:" : "R&D Time:", Tools.FormatDevelopTime(Singleton<PlayerData>.Instance.CurrentDevGameTime));
        InitDescProty(chinese ? "发布平台:" : "Platform:",
            Singleton<GamePlatformManager>.Instance.platformDict[develop.platFormID].Name);
        // Forces a canvas update so the newly added rows are laid out in this frame.
        Canvas.ForceUpdateCanvases();
        txtTitle.text = chinese ? "研发完成" : "Ready";
        txtRelease.text = chinese ? "发布游戏" : "Release";

        btnRelease.onClick.AddListener(OnClickRelease);
    }

    private void InitDescProty(string desc, string content)
    {
        Text go = Instantiate(DescProty, Parent);
        go.gameObject.SetActive(true);
        go.text = desc;


        // The template's first child holds the value text, while the clone's own Text holds the
        // label.
        go.transform.GetChild(0).GetComponent<Text>().text = content;
    }

    void OnClickRelease()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<GameDevelopManager>.Instance.GameRelease(mDevelop);
        Destroy(gameObject);
    }
}
