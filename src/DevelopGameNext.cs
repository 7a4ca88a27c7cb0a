/*
 * Runs the second development page, where an engine, design, graphics, sound and AI skill are
 * picked for the GameDevelop passed to InitWithHalf. Each category button clones CommonProty
 * beside this page and calls CommonSelect.InitWithType for its type. The choice comes back through
 * OnSelectItem, which records the skill id on the GameDevelop, relabels the button and marks the
 * category in a private SelectCheck. Update polls that check every frame to enable Confirm. Back
 * returns to the DevelopGame page, while Confirm and closing the dialog also destroy DevelopGame's
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

//制作页面2
public class DevelopGameNext : Singleton<DevelopGameNext>
{
    [SerializeField]
    private Transform PanelSelect;

    [SerializeField]
    private Button btnEngine;

    [SerializeField]
    private Button btnDesign;

    [SerializeField]
    private Button btnGraphics;

    [SerializeField]
    private Button btnSound;

    [SerializeField]
    private Button btnAi;

    [SerializeField]
    private Button btnBack;

    [SerializeField]
    private Button btnConfirm;

    [SerializeField]
    private GameObject CommonProty;

    private GameDevelop developGame;

    /// <summary>
    /// Tracks which of the five categories is settled; a category counts as settled once it is
    /// picked, or from the start if it has no unlocked skill.
    /// </summary>
    private SelectCheck selectCheck = new SelectCheck();

    void Update()
    {
        btnConfirm.interactable = selectCheck.Ready;
    }

    /// <summary>
    /// Must run before any OnSelectItem call, because the selection handlers write into
    /// developGame.
    /// </summary>
    public void InitWithHalf(GameDevelop info)
    {
        developGame = info;

        btnEngine.onClick.AddListener(OnClickEngine);

        btnDesign.onClick.AddListener(OnClickDesign);

        btnGraphics.onClick.AddListener(OnClickGraphics);

        btnSound.onClick.AddListener(OnClickSound);

        btnAi.onClick.AddListener(OnClickAI);

        btnBack.onClick.AddListener(OnClickBack);

        btnConfirm.onClick.AddListener(OnClickConfirm);
        CheckButtonStatus();
        GetComponent<DialogBase>().onDialogClose.AddListener(OnClickClose);
    }

    private void CheckButtonStatus()
    {
        // A category with no unlocked skills is marked done up front, so its button is hidden
        // below and Ready does not wait for it; for example, with no AI skill unlocked, only four
        // picks are needed.
        selectCheck.engineCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Engine).Count == 0;
        selectCheck.designCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Design).Count == 0;
        selectCheck.grapicsCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Graphics).Count == 0;
        selectCheck.soundCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Sound).Count == 0;
        selectCheck.aiCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.AI).Count == 0;

        btnEngine.gameObject.SetActive(!selectCheck.engineCheck);
        btnDesign.gameObject.SetActive(!selectCheck.designCheck);
        btnGraphics.gameObject.SetActive(!selectCheck.grapicsCheck);
        btnSound.gameObject.SetActive(!selectCheck.soundCheck);
        btnAi.gameObject.SetActive(!selectCheck.aiCheck);

    }

    private void OnClickEngine()
    {
        // The selector is cloned under this page's parent, so it sits beside the page rather than
        // inside it.
        GameObject dialog = Instantiate(CommonProty, transform.parent);
        dialog.GetComponent<CommonSelect>().InitWithType(GameSKillType.Engine);
    }

    private void OnClickDesign()
    {
        GameObject dialog = Instantiate(CommonProty, transform.parent);
        dialog.GetComponent<CommonSelect>().InitWithType(GameSKillType.Design);
    }

    private void OnClickGraphics()
    {
        GameObject dialog = Instantiate(CommonProty, transform.parent);
        dialog.GetComponent<CommonSelect>().InitWithType(GameSKillType.Graphics);
    }

    private void OnClickSound()
    {
        GameObject dialog = Instantiate(CommonProty, transform.parent);
        dialog.GetComponent<CommonSelect>().InitWithType(GameSKillType.Sound);
    }

    private void OnClickAI()
    {
        GameObject dialog = Instantiate(CommonProty, transform.parent);
        dialog.GetComponent<CommonSelect>().InitWithType(GameSKillType.AI);
    }

    private void OnClickBack()
    {
        // Back removes this page and brings back DevelopGame's hidden page through ShowFromHide.
        Destroy(gameObject);
        Singleton<DevelopGame>.Instance.ShowFromHide();

    }

    private void OnClickClose(bool b)
    {
        // Closing through the dialog frame ends the whole flow by destroying DevelopGame's object;
        // the bool argument is not used.
        Destroy(Singleton<DevelopGame>.Instance.gameObject);
    }

    /// <summary>
    /// Entry point for selectors: each of the five categories writes the skill id into developGame,
    /// puts the skill's name on its button and marks the category done; any other type matches no
    /// case and is ignored.
    /// </summary>
    public void OnSelectItem(GameSKillType type, Skill info)
    {
        switch (type)
        {
            case GameSKillType.AI:
                OnSelectAi(info);
                break;
            case GameSKillType.Design:
                OnSelectDesign(info);
                break;
            case GameSKillType.Engine:
                OnSelectEngine(info);
                break;
            case GameSKillType.Graphics:
                OnSelectGraphics(info);
                break;
            case GameSKillType.Sound:
                OnSelectSound(info);
                break;
        }
    }

    private void OnSelectEngine(Skill info)
    {
        developGame.engineID = info.id;
        btnEngine.GetComponentInChildren<Text>().text = info.Name;
        selectCheck.engineCheck = true;
    }

    private void OnSelectDesign(Skill info)
    {
        developGame.designID = info.id;
        btnDesign.GetComponentInChildren<Text>().text = info.Name;
        selectCheck.designCheck = true;
    }

    private void OnSelectGraphics(Skill info)
    {
        developGame.graphicsID = info.id;
        btnGraphics.GetComponentInChildren<Text>().text = info.Name;
        selectCheck.grapicsCheck = true;
    }

    private void OnSelectSound(Skill info)
    {
        developGame.soundID = info.id;
        btnSound.GetComponentInChildren<Text>().text = info.Name;
        selectCheck.soundCheck = true;
    }

    private void OnSelectAi(Skill info)
    {
        developGame.aiID = info.id;
        btnAi.GetComponentInChildren<Text>().text = info.Name;
        selectCheck.aiCheck = true;
    }

    private void OnClickConfirm()
    {
        // Confirm removes both the first page's object and this one; the button can only be
        // clicked while Ready holds.
        Destroy(Singleton<DevelopGame>.Instance.gameObject);
        Destroy(gameObject);
    }

    class SelectCheck
    {
        public bool engineCheck;

        public bool designCheck;

        public bool grapicsCheck;

        public bool soundCheck;

        public bool aiCheck;

        /// <summary>
        /// True only when all five flags are set, whether by a pick or by having no unlocked skill.
        /// </summary>
        public bool Ready
        {
            get { return engineCheck && designCheck && grapicsCheck && soundCheck && aiCheck; }
        }
    }
}
