/*
 * Shows one tutorial step, or a one-off notice, in a dialog. StartWithInfo fills the text from a
 * TutorialCell and finishes the tutorial step when the panel is either confirmed or closed; on
 * confirm, steps 2, 5 and 7 also open the next screen. StartWithNotice instead runs a caller's
 * action and then destroys the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PanelTutorial : MonoBehaviour
{
    [SerializeField]
    Text txtTitle;
    [SerializeField]
    Text txtContent;
    [SerializeField]
    Button btnConfirm;
    [SerializeField]
    SpecialText txtConfirm;

    int StepCount;

    public void StartWithInfo(TutorialCell info)
    {
        StepCount = info.steps;

        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        txtTitle.text = isChinese ? "新手引导" : "Tutorial";

        txtConfirm.text = info.Command;

        // Step 1 uses Desc as a format string and puts the colored company name at {0}. Other
        // steps replace each #T marker with an inline iconSC rich-text quad.
        if (StepCount == 1)
        {
            txtContent.text = string.Format(info.Desc, Tools.Colored(ColorType.CompName, Singleton<PlayerData>.Instance.CurrentData.companyName));
        }
        else
        {
            string tmpDesc = info.Desc;
            if (tmpDesc.Contains("#T"))
            {
                tmpDesc = tmpDesc.Replace("#T", "<quad name=iconSC size=32 width=1 />");
            }
            txtContent.text = tmpDesc;
        }

        btnConfirm.onClick.AddListener(OnClickConfirm);

        // Closing the dialog any other way also reports the step as finished, so the tutorial
        // advances either way.
        GetComponent<DialogBase>().onDialogClose.AddListener((a) => Singleton<TutorialManager>.Instance.FinishStep(0));

        // Moving to the last sibling draws the panel above its siblings.
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// Finishes the step before opening any follow-up screen, then plays audio and destroys the
    /// panel.
    /// </summary>
    void OnClickConfirm()
    {
        Singleton<TutorialManager>.Instance.FinishStep(0);
        DoExtraStep();
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Destroy(gameObject);
    }

    /// <summary>
    /// Only steps 2, 5 and 7 open another screen; every other step count does nothing here.
    /// </summary>
    void DoExtraStep()
    {
        switch (StepCount)
        {
            case 1:
                break;
            case 2:
                //step Create Game
                Singleton<DialogManager>.Instance.ShowDevelopGame();
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                //step Development Game
                Singleton<GameDevelopManager>.Instance.ShowCurrentGameReady();
                break;
            case 6:
                break;
            case 7:
                //step Game Research
                Singleton<DialogManager>.Instance.ShowResearch(GameSKillType.Theme);
                break;
            case 8:
                break;

        }
    }

    /// 特殊情景的通知
    public void StartWithNotice(string title, string content, UnityEngine.Events.UnityAction action)
    {
        txtTitle.text = title;
        txtContent.text = content;

        txtConfirm.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "知道了" : "Got it";

        // The caller's action is added first, so it runs before the panel is destroyed.
        btnConfirm.onClick.AddListener(action);
        btnConfirm.onClick.AddListener(() =>
        {
            Destroy(gameObject);
        });
    }
}

public class TutorialCell
{
    public int steps;
    public bool withCondition = false;

    public string descCN;
    public string descEN;

    public string commandCN;
    public string commandEN;
    public float waitTime = 0.5f;

    /// <summary>
    /// Desc and Command pick the Chinese or English text on each read, following the current
    /// language setting.
    /// </summary>
    public string Desc
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? descCN : descEN;
        }
    }
    public string Command
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? commandCN : commandEN;
        }
    }
}
