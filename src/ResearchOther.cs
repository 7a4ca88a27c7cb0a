/*
 * Builds the research list for one skill type, keeps a single selected card and starts research
 * for it on confirm. InitWithType replaces all cards from GameSkillManager and wires each card's
 * button to OnSelect. Learned skills are greyed and only affordable, reachable ones are enabled;
 * then the sliding panel is sized and scrolled. OnClickConfirm sends the selected card's type and
 * id to PanelResearch.StartResearch. In tutorial mode only the sample theme is listed, and
 * ShowMask and StartTutorial place clickable copies of the card and the confirm button on the
 * tutorial overlay, each passing its click on to the real control.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class ResearchOther : MonoBehaviour
{
    [SerializeField] private SpecialText txtConfirm;
    [SerializeField] public Button btnConfirm;

    [SerializeField] private SlideablePanel PanelContent;
    [SerializeField] private ResearchContentProty ContentProty;
    /// <summary>
    /// Card last chosen through OnSelect; while it is null, confirm does nothing.
    /// </summary>
    private ResearchContentProty CurrentSelect;
    private GameSKillType CurrentType;

    /// <summary>
    /// Cards currently shown; destroyed and cleared on each InitWithType.
    /// </summary>
    private List<ResearchContentProty> SelectList = new List<ResearchContentProty>();

    private bool _withTutorial;
    private void Start()
    {
        InitUI();
    }

    public void InitWithType(GameSKillType type,bool withTutorial = false)
    {
        CurrentType = type;
        foreach(ResearchContentProty pro in SelectList)
        {
            Destroy(pro.gameObject);
        }
        SelectList.Clear();

        InitWithSelection(withTutorial);
    }

    private void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        txtConfirm.text = isChinese ? "开始研究" : "Research";
        
        btnConfirm.onClick.AddListener(OnClickConfirm);

        // Confirm is disabled while HackCheck reports a hacked state.
        btnConfirm.interactable = !Singleton<HackCheck>.Instance.isHacked;
    }

    private void InitWithSelection(bool withTutorial)
    {
        _withTutorial = withTutorial;
        List<Skill> skillList = GameSkillManager.Instance.GetAllSkillWithType(CurrentType, true);

        int index = 0;
        foreach (Skill skill in skillList)
        {
            // Tutorial mode keeps only the skill whose id is TutorialManager.SampleThemeID.
            if (withTutorial && skill.id != TutorialManager.SampleThemeID)
                continue;

            ResearchContentProty newPro = Instantiate(ContentProty, PanelContent.transform);
            newPro.gameObject.SetActive(true);
            newPro.InitWithInfo(skill);

            Button selectBtn = newPro.GetComponent<Button>();
            selectBtn.onClick.AddListener(() => OnSelect(newPro));
            if(_withTutorial)
            {
               StartCoroutine(ShowMask(newPro));
            }

            if (GameSkillManager.Instance.IsSkillUnlock(CurrentType,skill))
            {
                // Clearing all listeners also removes the card's own Select handler added in
                // InitWithInfo, so a learned card does nothing on click.
                selectBtn.onClick.RemoveAllListeners();
                newPro.SetLearned();
            }
            else
            {

                int curLevel = GameSkillManager.Instance.GetSkillLevelWithType(CurrentType);

                bool isUnlock = true;
                // Theme and Genre skills can be researched in any order; other types only at the
                // next level. Example: level 2 allows only skill id 3.
                if (CurrentType != GameSKillType.Theme && CurrentType != GameSKillType.Genre)
                {
                    isUnlock = (curLevel + 1 == skill.id);
                }

                selectBtn.GetComponent<ShadowButton>().interactable = isUnlock && Tools.CheckIsMoneyEnought(skill.costMoney, false) && Singleton<PlayerData>.Instance.CurrentData.currentSC >= skill.costSC;

                if (isUnlock)
                {
                    // Remembers the position of the last reachable skill so the panel scrolls to
                    // it.
                    index = SelectList.Count;
                }
            }

            SelectList.Add(newPro);
        }

        // Half the skill count, rounded up: 5 skills give 3, which is passed on to
        // UpdateHorizontalSize.
        int row = (skillList.Count + 1) / 2;
        StartCoroutine(UpdateSize(row,index));
    }

    IEnumerator UpdateSize(int count,int index)
    {
        // Waits 0.1 seconds, then resizes the panel and jumps to the index.
        yield return new WaitForSeconds(0.1f);
        PanelContent.UpdateHorizontalSize(count, true);
        PanelContent.JumpToIndex(index, true);
    }

    private void OnSelect(ResearchContentProty btn)
    {
        // Clicking the already selected card again only plays the click sound and keeps the
        // selection.
        if (CurrentSelect == btn)
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();
            return;
        }

        if (CurrentSelect != null)
        {
            CurrentSelect.UnSelect();
        }

        CurrentSelect = btn;
    }

    private void OnClickConfirm()
    {
        if(CurrentSelect == null)
        {
            return;
        }
        Singleton<PanelResearch>.Instance.StartResearch(CurrentType, CurrentSelect.mInfo.id);
    }

    /// <summary>
    /// Shows the tutorial overlay, waits half a second, then lays a copy of the card over it at the
    /// same position and at the grid cell size, with the tutorial hand on it. Clicking the copy
    /// fires the real card's button so selection runs as usual, removes the hand and the copy,
    /// moves the tutorial to AfterSelect and starts StartTutorial.
    /// </summary>
    private IEnumerator ShowMask(ResearchContentProty obj)
    {
        GameObject back = Singleton<PanelResearch>.Instance.PanelTutorial;
        back.SetActive(true);

        Canvas.ForceUpdateCanvases();
        yield return new WaitForSeconds(0.5f);
        ResearchContentProty copy = Instantiate(obj, back.transform);
        copy.transform.position = obj.transform.position;

        copy.GetComponent<RectTransform>().sizeDelta = PanelContent.GetComponent<GridLayoutGroup>().cellSize;
        Singleton<TutorialManager>.Instance.AddHand(copy.transform);

        copy.GetComponent<Button>().onClick.AddListener(()=>
        {
             obj.GetComponent<Button>().onClick.Invoke();

            Singleton<TutorialManager>.Instance.DeleteHand();
            Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.AfterSelect);

            Destroy(copy.gameObject);
            StartCoroutine(StartTutorial());
        });
       

    }

    /// <summary>
    /// After one second, overlays a copy of the confirm button with the hand. Clicking it removes
    /// the hand and the copy and invokes the real confirm, which starts the research.
    /// </summary>
    public IEnumerator StartTutorial()
    {
        yield return new WaitForSeconds(1f);
        GameObject back =Singleton<PanelResearch>.Instance.PanelTutorial;

        GameObject btnCopy =  Instantiate(btnConfirm.gameObject, back.transform);
        btnCopy.transform.position = btnConfirm.transform.position;

        Button btn = btnCopy.GetComponent<Button>();
        btn.onClick.AddListener(()=>
        {
            Singleton<TutorialManager>.Instance.DeleteHand();
            Destroy(btnCopy);
            btnConfirm.onClick.Invoke();
        });

        Singleton<TutorialManager>.Instance.AddHand(btnCopy.transform);
    }

}
