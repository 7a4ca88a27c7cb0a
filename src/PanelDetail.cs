/*
 * Drives the game-concept page, where the game is named and a scope, theme, genre, story and
 * platform are picked, with the picks tracked in DevelopGame's SelectCheck. InitUI sets the texts,
 * a default name and the listeners, labels the buttons and hides those whose check is already set.
 * Scope and Story open an inline sub-select anchored to their button through DevelopGame, while
 * Theme, Genre and Platform clone full dialogs beside DevelopGame. The chosen names come back
 * through OnSelectItem and OnSelectPlatform. Update enables Next only while DetailReady holds and
 * the name is not empty, and Next passes the typed name to DevelopGame.
 */
using UnityEngine;
using UnityEngine.UI;

//游戏概念制作界面
public class PanelDetail : MonoBehaviour
{
    [SerializeField]
    private Text txtCreateName;

    [SerializeField]
    private Text txtNext;

    [SerializeField]
    private InputField InputName;

    [SerializeField]
    private Button btnNext;

    [SerializeField]
    private Button btnScope;

    [SerializeField]
    private Button btnTheme;

    [SerializeField]
    private Button btnGenre;

    [SerializeField]
    private Button btnStory;

    [SerializeField]
    private Button btnPlatform;

    [SerializeField]
    private GameObject SubThemeProty;

    [SerializeField]
    private GameObject SubGenreProty;

    [SerializeField]
    private GameObject SubPlatProty;

    /// <summary>
    /// InitNames runs before CheckButtonStatus, so even the buttons that get hidden still receive
    /// their labels.
    /// </summary>
    public void InitUI()
    {
        bool chinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtCreateName.text = chinese ? "创建游戏名称:" : "Create a game name:";
        txtNext.text = chinese ? "下一步" : "Next";
        InputName.text = Tools.GetDefaultGameName();


        btnScope.onClick.AddListener(() => { OnClickSelect(GameSKillType.Scope); });
        btnTheme.onClick.AddListener(() => { OnClickSelect(GameSKillType.Theme); });
        btnGenre.onClick.AddListener(() => { OnClickSelect(GameSKillType.Genre); });
        btnStory.onClick.AddListener(() => { OnClickSelect(GameSKillType.Story); });
        btnPlatform.onClick.AddListener(OnClickPlatform);
        btnNext.onClick.AddListener(OnClickNext);
        InitNames();
        CheckButtonStatus();
    }

    private void InitNames()
    {
        // The two arrays are parallel: types[i] labels transforms[i], so both must keep the same
        // order and length.
        GameSKillType[] types = new GameSKillType[]
        {
            GameSKillType.Scope, GameSKillType.Theme, GameSKillType.Genre, GameSKillType.Story
        };
        Transform[] transforms = new[]
        {
            btnScope.transform,
            btnTheme.transform,
            btnGenre.transform,
            btnStory.transform
        };
        for (int i = 0; i < types.Length; i++)
        {
            transforms[i].GetComponentInChildren<Text>().text = GameSkillManager.Instance.GetSkillName(types[i]);
        }

        btnPlatform.GetComponentInChildren<Text>().text =
            Singleton<ConfigSaveFile>.Instance.IsChinese ? "游戏平台" : "Platform";
    }


    void Update()
    {
        // This is checked every frame, so the button follows both later picks and edits to the
        // name field.
        btnNext.interactable = Singleton<DevelopGame>.Instance.selectCheck.DetailReady &&
                               !string.IsNullOrEmpty(InputName.text);
    }

    private void CheckButtonStatus()
    {
        DevelopGame.SelectCheck check = Singleton<DevelopGame>.Instance.selectCheck;

        // A category that DevelopGame already marks as checked has its button hidden.
        btnScope.gameObject.SetActive(!check.scopeCheck);
        btnTheme.gameObject.SetActive(!check.themeCheck);
        btnGenre.gameObject.SetActive(!check.genreCheck);
        btnStory.gameObject.SetActive(!check.storyCheck);
        btnPlatform.gameObject.SetActive(!check.platformCheck);
    }


    //点击特性按钮
    private void OnClickSelect(GameSKillType type)
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // This runs before every branch, so opening any selector always goes through
        // DevelopGame.DeleteSubSelect first.
        Singleton<DevelopGame>.Instance.DeleteSubSelect();
        switch (type)
        {
            case GameSKillType.Scope:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnScope.transform, GameSKillType.Scope);
                break;
            case GameSKillType.Theme:
                // Theme and Genre open full dialogs under DevelopGame's parent instead of an
                // inline list.
                Instantiate(SubThemeProty, Singleton<DevelopGame>.Instance.transform.parent);
                break;
            case GameSKillType.Genre:
                Instantiate(SubGenreProty, Singleton<DevelopGame>.Instance.transform.parent);
                break;
            case GameSKillType.Story:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnStory.transform, GameSKillType.Story);
                break;
        }
    }

    private void OnClickPlatform()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<DevelopGame>.Instance.DeleteSubSelect();
        Instantiate(SubPlatProty, Singleton<DevelopGame>.Instance.transform.parent);
    }

    /// <summary>
    /// Only the four skill types on this page relabel a button; any other type leaves target null
    /// and is ignored. This method records nothing itself.
    /// </summary>
    public void OnSelectItem(GameSKillType type, Skill info)
    {
        GameObject target = null;
        switch (type)
        {
            case GameSKillType.Scope:
                target = btnScope.gameObject;
                break;
            case GameSKillType.Theme:
                target = btnTheme.gameObject;
                break;
            case GameSKillType.Genre:
                target = btnGenre.gameObject;
                break;
            case GameSKillType.Story:
                target = btnStory.gameObject;
                break;
        }

        if (target)
        {
            target.GetComponentInChildren<Text>().text = info.Name;
        }
    }

    public void OnSelectPlatform(GamePlatform info)
    {
        // Only the label changes here; this panel does not store the platform.
        btnPlatform.GetComponentInChildren<Text>().text = info.Name;


    }

    private void OnClickNext()
    {
        // The name is passed as typed; Update keeps Next disabled while the name is empty.
        Singleton<DevelopGame>.Instance.OnClickNext(InputName.text);
    }
}
