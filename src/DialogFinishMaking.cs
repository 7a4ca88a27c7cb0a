/*
 * Fills the development-finished dialog for one GameDevelop: it plays the completion sound,
 * localizes the fixed labels, and shows the target platform's name and icon. It also writes the
 * game's name, genre, theme and formatted development time into the children of the Animation
 * transform. The develop passed to InitWithGameInfo is kept so that the release button can hand
 * that same object to GameDevelopManager.GameRelease and then destroy the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogFinishMaking : MonoBehaviour
{
    #region 组件绑定
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Button btnPublish;
    [SerializeField]
    private SpecialText txtPublish;
    [SerializeField]
    private Text descPlat;
    [SerializeField]
    private Text txtPlat;
    [SerializeField]
    private Image imgPlat;
    [SerializeField]
    private Transform Animation;
	#endregion
	
	/// <summary>
	/// Set by InitWithGameInfo and released by OnClickRelease, so the init call must come before
	/// any click.
	/// </summary>
	private GameDevelop mDevelop;

    public void InitWithGameInfo(GameDevelop develop)
    {
        Singleton<AudioManager>.Instance.PlayCompletAudio();
        mDevelop = develop;

        bool isChinees = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinees ? "研发完成" : "R&D Finish";
        txtTitle.fontSize = isChinees ? 72 : 68;
        txtPublish.text = isChinees ? "发布游戏" : "Release";
        btnPublish.onClick.AddListener(OnClickRelease);
        descPlat.text = isChinees ? "发布平台" : "Platform";
        txtPlat.text = Singleton<GamePlatformManager>.Instance.platformDict[develop.platFormID].Name;
        imgPlat.sprite = Singleton<GameDevelopManager>.Instance.GetPlatformIcon(develop.platFormID);

        string[] names = new string[]
        {
            isChinees ? "游戏名称" : "Game Name", 
            isChinees ? "游戏类型" : "Game Genre", 
            isChinees ? "游戏主题" : "Game Theme", 
            isChinees ? "研发时长" : "R&D Time", 
        };

        // Same order as names: entry k is the value shown beside label k.
        string[] infos = new string[] {
            develop.name, 
            GameGenreManager.Instance.genreDict[develop.genreID].Name, 
            GameThemeManager.Instance.themeDict[develop.themeID].Name, 
            Tools.FormatDevelopTime(develop.totalCostTime)
        };

        //赋值描述字段
        for (int i = 0; i < Animation.childCount; i++)
        {
            Transform child = Animation.GetChild(i);
            //第一张图不显示内容
            if (child.Find("desc") == null) continue;

            Text desc = child.Find("desc").GetComponent<Text>();
            // Child i takes entry i - 1, so child 0 is the one without a desc node. For example,
            // child 3 gets the theme label and theme name. Any child past index 4 that has a desc
            // node would index outside both arrays.
            desc.text = names[i - 1];
            Text txt = child.Find("txtPlat").GetComponent<Text>();
            txt.text = infos[i - 1];
        }
    }

    private void OnClickRelease()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<GameDevelopManager>.Instance.GameRelease(mDevelop);
        Destroy(gameObject);
    }
}
