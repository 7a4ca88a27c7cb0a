/*
 * Research panel that builds a row of up to four category tabs (theme, type, tech, scale) and
 * shows only the unlocked ones. It switches between a tech sub-panel and one shared sub-panel for
 * the other categories. Start reads the tutorial state first, because that decides which tabs
 * appear and whether the close button is hidden, then builds the tabs and clicks the default one.
 * A tab's sibling index records its slot, and OnClickUpSelect uses it to pick the sub-panel.
 * StartResearch hands the choice to ResearchManager and destroys the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PanelResearch : Singleton<PanelResearch> {

    [SerializeField]
    GameObject btnClose;

    [SerializeField]
    private Text txtTitle;

    [SerializeField] private Transform PanelUpSelect;

    [SerializeField] private DoubleSpriteButton UpSelectProty;

    private DoubleSpriteButton CurrentSelect;

    [SerializeField] private ResearchOther PanelOther;

    [SerializeField] private ResearchTech PanelTech;

    [SerializeField] public Sprite ShortGray;

    [SerializeField] public Sprite LongGray;

    [SerializeField] public GameObject PanelTutorial;

    private GameSKillType DefaultType = GameSKillType.Theme;

    private bool isTutorialing = false;

    void Start() {
        Singleton<HackCheck>.Instance.Check();
        InitTutorialPart();
        InitUI();
        InitUpSelections();
    }

    /// <summary>
    /// This only changes the first tab shown if it is called before Start runs; the value is also
    /// passed to the tech sub-panel each time that panel opens.
    /// </summary>
    public void StartWith(GameSKillType type) {
        DefaultType = type;
    }

    private void InitUI() {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "技术研究" : "Technical research";
        txtTitle.fontSize = isChinese ? 52 : 46;
        PanelOther.gameObject.SetActive(false);
    }

    private void InitTutorialPart() {
        isTutorialing = Singleton<TutorialManager>.Instance.isTechkTutorial;
        // The tutorial is dropped when the sample theme's money or SC cost can't be paid; while it
        // stays on, the close button is hidden.
        if (isTutorialing) {
            GameTheme theme = GameThemeManager.Instance.themeDict[TutorialManager.SampleThemeID];
            if (!Tools.CheckIsMoneyEnought(theme.costMoney, false) || theme.costSC > Singleton<PlayerData>.Instance.CurrentData.currentSC) {  // SC/钞票钱不够支持研发
                isTutorialing = false;
            }
            btnClose.SetActive(!isTutorialing);
        }
    }


    private void InitUpSelections() {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        float offset = 226f * Tools.GetScreenScaleTo1080();

        GameSKillType[] types = { GameSKillType.Theme, GameSKillType.Genre, GameSKillType.None, GameSKillType.Scope };
        string[] names = { "主题研究", "类型研究", "技术研究", "规模研究" };
        string[] names_en = { "Theme", "Type", "Tech", "Scale" };
        int count = 4;
        int index = 0;

        DoubleSpriteButton defaultPanelBtn = null;

        Debug.Log("The default type is:" + DefaultType);

        for (int i = 0; i < count; i++) {
            string name = isChinese ? names[i] : names_en[i];
            DoubleSpriteButton btn = Instantiate(UpSelectProty, PanelUpSelect);
            // The sibling index is set to slot i before filtering, so a shown tab's index still
            // equals its slot when earlier slots are skipped.
            btn.transform.SetSiblingIndex(i);

            // filter the panel btn
            if (!Singleton<Timeline>.Instance.CheckResearchTypeIsUnlock(i) || (isTutorialing && i != 0)) {
                continue;
            }

            btn.gameObject.SetActive(true);
            btn.InitWithListener(() => { OnClickUpSelect(btn); }, name);
            // Tabs are placed by visible position, not slot: with slot 1 locked, the scale tab
            // (slot 3) is third shown and sits 2 × 226 × screen scale from the prototype.
            btn.transform.position = UpSelectProty.transform.position + new Vector3(offset * index, 0);

            if (types[i] == GameSKillType.None || index == 0) {  // tech panel, else the first one shown
                defaultPanelBtn = btn;
            }
            if (DefaultType == types[i]) {
                CurrentSelect = btn;
            }
            index++;
        }
        // The fallback is the tech tab when shown, else the first shown tab; at least one slot
        // must pass the filter for any tab to be selected.
        if (CurrentSelect == null) {
            CurrentSelect = defaultPanelBtn;
        }
        CurrentSelect.GetComponent<Button>().onClick.Invoke();
    }

    private void OnClickUpSelect(DoubleSpriteButton btn) {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        if (CurrentSelect != null) {
            CurrentSelect.UnSelect();
        }
        CurrentSelect = btn;
        int index = btn.transform.GetSiblingIndex();

        // tech panel is special, the other panels share the same one
        if (index == 2) {
            OnChangeTech();
        } else {
            GameSKillType[] types = { GameSKillType.Theme, GameSKillType.Genre, GameSKillType.AI, GameSKillType.Scope };
            OnChangeOtherType(types[index]);
        }
    }

    private void OnChangeTech() {
        PanelTech.gameObject.SetActive(true);
        PanelOther.gameObject.SetActive(false);
        PanelTech.InitUI(DefaultType);
    }

    private void OnChangeOtherType(GameSKillType type) {
        PanelTech.gameObject.SetActive(false);
        PanelOther.gameObject.SetActive(true);
        PanelOther.InitWithType(type, isTutorialing);
    }

    public void StartResearch(GameSKillType type, int skillID) {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<ResearchManager>.Instance.StartResearching(type, skillID);
        Destroy(gameObject);
    }
}
