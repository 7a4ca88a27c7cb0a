/*
 * Drives the tech research page: a column of category buttons on the side and a scrolling list of
 * the chosen category's skills. InitUI builds the side buttons once, then clicks the default
 * category. That click makes OnClickSideSelect rebuild the list through InitSubSelections. Each
 * list entry decides on its own whether it can be researched and reports whether it is the next
 * level, which sets where the list scrolls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ResearchTech : MonoBehaviour
{
    [SerializeField] private Transform PanelSideSelete;
    [SerializeField] private DoubleSpriteButton SideSelectProty;
    private DoubleSpriteButton CurrentSelectSide;

    [SerializeField] private SlideablePanel PanelContent;
    [SerializeField] private ResearchTechContentProty ContentProty;
    private ResearchTechContentProty CurrentSelectContent;

    /// <summary>
    /// Guards InitUI so the side buttons are created only on the first call.
    /// </summary>
    private bool isInitial;

    private GameSKillType CurrentSelectType;

    private List<ResearchTechContentProty> SelectList = new List<ResearchTechContentProty>();

    public void InitUI(GameSKillType defaultType)
    {
        if (!isInitial)
        {
            isInitial = true;
            InitSideSelections(defaultType);
        }
    }

    private void InitSideSelections(GameSKillType defaultType)
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        // Vertical spacing between side buttons: 140 scaled by Tools.GetScreenScaleTo1080.
        float distanceMax = 140 * Tools.GetScreenScaleTo1080();

        string[] AllChTypes = new string[]{"游戏引擎","游戏剧情", "游戏设计", "游戏动画", "游戏声效", "游戏AI" };
        string[] AllENTypes = new string[] { "Game Engine", "Game Plotline", "Game Design", "Game Animation", "Game Sound", "Game AI" };


        // The two label arrays, this list and AllTypes in OnClickSideSelect share one order, so
        // one index picks both a label and a type.
        List<GameSKillType> curTypes = new List<GameSKillType> { GameSKillType.Engine, GameSKillType.Story, GameSKillType.Design, GameSKillType.Graphics, GameSKillType.Sound, GameSKillType.AI };
        if(!curTypes.Contains(defaultType))
        {
            defaultType = curTypes[0];
        }

        int linkCount = 0;
        // A button is created and given sibling index i for every one of the six types before the
        // lock check, so OnClickSideSelect can map a sibling index back to its type. Locked ones
        // are skipped before they are activated.
        for(int i = 0;i < 6;i++)
        {
            string newDesc = isChinese ? AllChTypes[i] : AllENTypes[i];

            DoubleSpriteButton newSelect = Instantiate(SideSelectProty, PanelSideSelete);
            newSelect.transform.SetSiblingIndex(i);

            bool isUnlock = Singleton<Timeline>.Instance.CheckResearchTypeIsUnlock(curTypes[i]);

            if (!isUnlock)
                continue;

            newSelect.gameObject.SetActive(true);
            newSelect.InitWithListener(() => OnClickSideSelect(newSelect),newDesc);

            Text txt = newSelect.GetComponentInChildren<Text>();
            txt.alignment = isChinese ? TextAnchor.MiddleCenter : TextAnchor.MiddleRight;
            txt.fontSize = isChinese ? 38 : 32;

            // Only visible buttons advance linkCount, so unlocked types stack without gaps.
            // Example: at scale 1 the third visible button sits 280 below the template.
            newSelect.transform.position = SideSelectProty.transform.position + new Vector3(0, -distanceMax * linkCount);

            // The default type wins; until it is reached, the first unlocked button is kept as a
            // fallback.
            if (defaultType == curTypes[i] || CurrentSelectSide == null)
            {
                CurrentSelectSide = newSelect;
            }

            linkCount++;
        }

        // Invoking the click runs OnClickSideSelect, which fills the skill list for the chosen
        // type.
        CurrentSelectSide.GetComponent<Button>().onClick.Invoke();
    }

    private void OnClickSideSelect(DoubleSpriteButton btn)
    {
        if (CurrentSelectSide != null)
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();
            CurrentSelectSide.UnSelect();
        }

        CurrentSelectSide = btn;
        // The sibling index set in InitSideSelections indexes the same six-type order.
        int btnIndex = btn.transform.GetSiblingIndex();

        GameSKillType[] AllTypes = new GameSKillType[] { GameSKillType.Engine, GameSKillType.Story, GameSKillType.Design, GameSKillType.Graphics, GameSKillType.Sound, GameSKillType.AI };
        InitSubSelections(AllTypes[btnIndex]);
    }

    private void DeleteOldSelect()
    {
        foreach (ResearchTechContentProty pro in SelectList)
        {
            Destroy(pro.gameObject);
        }
        SelectList.Clear();
    }

    /// <summary>
    /// Replaces the list with every skill of the type. index ends at the last entry whose
    /// InitWithInfo returned true, which is the next level to research, or stays 0 if there is
    /// none.
    /// </summary>
    private void InitSubSelections(GameSKillType type)
    {
        CurrentSelectType = type;
        DeleteOldSelect();

        List<Skill> skillList = GameSkillManager.Instance.GetAllSkillWithType(type, true);
        int index = 0;
        foreach(Skill skill in skillList)
        {
            ResearchTechContentProty newPro = Instantiate(ContentProty, PanelContent.transform);
            newPro.gameObject.SetActive(true);
            
            if(newPro.InitWithInfo(skill,type))
            {
                index = SelectList.Count;
            }
            SelectList.Add(newPro);
        }

        // Scrolls back to the start, then UpdateSize waits 0.1 seconds, sizes the panel to one
        // unit per skill and jumps to that entry.
        PanelContent.ResetPosition();
        StartCoroutine(UpdateSize(skillList.Count, index));
    }

    IEnumerator UpdateSize(int count,int index)
    {
        yield return new WaitForSeconds(0.1f);
        PanelContent.UpdateHorizontalSize(count, true);
        PanelContent.JumpToIndex(index, false);
    }
}
