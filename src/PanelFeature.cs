/*
 * Drives the feature page, where engine, design, graphics, sound and AI skills are picked through
 * DevelopGame. Start wires the five buttons to open an inline sub-select anchored to the clicked
 * button. It also sets the labels and texts, and hides the buttons whose category DevelopGame's
 * SelectCheck already marks. Chosen names come back through OnSelectItem. Update enables Start
 * only while FeatureReady holds and the player can afford DevelopGame's DevelopCost, and the click
 * is forwarded to DevelopGame.OnClickConfirm.
 */
using UnityEngine;
using UnityEngine.UI;

//游戏特性设置页
public class PanelFeature : MonoBehaviour
{
    [SerializeField]
    private Text txtFeatureName;

    [SerializeField]
    private Text txtConfirm;

    [SerializeField]
    private Button btnConfirm;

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
    private GameObject CommonProty;


    void Start()
    {
        btnEngine.onClick.AddListener(() => { OnClickSelect(GameSKillType.Engine); });
        btnDesign.onClick.AddListener(() => { OnClickSelect(GameSKillType.Design); });
        btnGraphics.onClick.AddListener(() => { OnClickSelect(GameSKillType.Graphics); });

        btnSound.onClick.AddListener(() => { OnClickSelect(GameSKillType.Sound); });

        btnAi.onClick.AddListener(() => { OnClickSelect(GameSKillType.AI); });
        // Labels are set before CheckButtonStatus, so hidden buttons still carry their category
        // names.
        InitNames();
        bool chinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtFeatureName.text = chinese ? "特征选择" : "Feature Select";
        txtConfirm.text = chinese ? "开发游戏" : "Start";
        btnConfirm.onClick.AddListener(OnClickConfirm);
        CheckButtonStatus();
    }

    public void InitUI()
    {
    }

    private void InitNames()
    {
        // Parallel arrays: types[i] labels gameObjects[i], so their order and length must match.
        GameSKillType[] types = new GameSKillType[]
        {
            GameSKillType.Engine, GameSKillType.Design, GameSKillType.Graphics, GameSKillType.Sound, GameSKillType.AI
        };
        GameObject[] gameObjects = new GameObject[]
        {
            btnEngine.gameObject,
            btnDesign.gameObject,
            btnGraphics.gameObject,
            btnSound.gameObject,
            btnAi.gameObject,
        };
        for (int i = 0; i < types.Length; i++)
        {
            gameObjects[i].GetComponentInChildren<Text>().text = GameSkillManager.Instance.GetSkillName(types[i]);
        }
    }


    void Update()
    {
        // This is evaluated every frame, so Start turns on as soon as the last pick lands or money
        // reaches DevelopCost, and turns off again if money drops below it.
        btnConfirm.interactable = Singleton<DevelopGame>.Instance.selectCheck.FeatureReady &&
                                  Tools.CheckIsMoneyEnought(Singleton<DevelopGame>.Instance.DevelopCost, true);
    }

    private void CheckButtonStatus()
    {
        DevelopGame.SelectCheck check = Singleton<DevelopGame>.Instance.selectCheck;
        // Buttons for categories already checked in DevelopGame are hidden.
        btnEngine.gameObject.SetActive(!check.engineCheck);
        btnDesign.gameObject.SetActive(!check.designCheck);
        btnGraphics.gameObject.SetActive(!check.graphicsCheck);
        btnSound.gameObject.SetActive(!check.soundCheck);
        btnAi.gameObject.SetActive(!check.aiCheck);
    }


    //点击特性按钮
    private void OnClickSelect(GameSKillType type)
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // Each click first calls DeleteSubSelect and then anchors a new sub-select to the clicked
        // button.
        Singleton<DevelopGame>.Instance.DeleteSubSelect();
        switch (type)
        {
            case GameSKillType.Engine:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnEngine.transform, GameSKillType.Engine);
                break;
            case GameSKillType.Design:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnDesign.transform, GameSKillType.Design);
                break;

            case GameSKillType.Graphics:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnGraphics.transform, GameSKillType.Graphics);
                break;

            case GameSKillType.Sound:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnSound.transform, GameSKillType.Sound);
                break;

            case GameSKillType.AI:
                Singleton<DevelopGame>.Instance.AddSubSelect(btnAi.transform, GameSKillType.AI);
                break;
        }
    }

    /// <summary>
    /// Relabels the button of the chosen category; a type that is not one of the five features
    /// leaves target null and does nothing. No selection is stored here.
    /// </summary>
    public void OnSelectItem(GameSKillType type, Skill info)
    {
        GameObject target = null;
        switch (type)
        {
            case GameSKillType.Engine:
                target = btnEngine.gameObject;
                break;
            case GameSKillType.Design:
                target = btnDesign.gameObject;
                break;
            case GameSKillType.Graphics:
                target = btnGraphics.gameObject;
                break;

            case GameSKillType.Sound:
                target = btnSound.gameObject;
                break;

            case GameSKillType.AI:
                target = btnAi.gameObject;
                break;
        }

        if (target)
        {
            target.GetComponentInChildren<Text>().text = info.Name;
        }
    }

    private void OnClickConfirm()
    {
        // No checks are made here, because the button can only be clicked once Update has enabled
        // it.
        Singleton<DevelopGame>.Instance.OnClickConfirm();
    }
}
