/*
 * Builds a list of skill entries for one category from a template and passes a clicked skill to
 * the active development page. InitWithType clones one DevSubSelect per skill, makes only unlocked
 * ones clickable, and starts a coroutine that sizes the panel. A click on the free skill, while
 * DevelopGame's isFreeUnlock is still false, plays a video ad first and selects only in the ad's
 * callback; any other click selects at once. SelectItem hands the skill to DevelopGameNext when it
 * is present, otherwise to DevelopGame, and then destroys this dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//特性选择二级菜单
public class DevSubDialog : MonoBehaviour
{
    [SerializeField]
    private SlideablePanel PanelSubSelect;

    [SerializeField]
    private DevSubSelect SubSelectProty;

    private GameSKillType mType;

    /// <summary>
    /// True when DevelopGame has a FreeSkill and it belongs to this dialog's type; it is set once
    /// in InitWithType.
    /// </summary>
    private bool bFree;

    public void InitWithType(GameSKillType type)
    {
        mType = type;
        bFree = Singleton<DevelopGame>.Instance.FreeSkill != null &&
                Singleton<DevelopGame>.Instance.FreeSkill.type == type;
        List<Skill> skillist = GameSkillManager.Instance.GetAllSkillWithType(type, false);
        foreach (Skill info in skillist)
        {
            DevSubSelect dev = Instantiate(SubSelectProty, PanelSubSelect.transform);
            dev.gameObject.SetActive(true);
            bool unlock = GameSkillManager.Instance.IsSkillUnlock(type, info);
            // When there is no free skill of this type, -1 is passed, which is also the default of
            // DevSubSelect.InitWithInfo's freeID parameter.
            int freeID = bFree ? Singleton<DevelopGame>.Instance.FreeSkill.id : -1;
            dev.InitWithInfo(info, () =>
            {
                OnClickSelect(info);
            }, unlock, freeID);
            dev.GetComponent<ShadowButton>().interactable = unlock;
        }

        StartCoroutine(UpdateSize(skillist.Count));
    }

    private void OnClickSelect(Skill info)
    {
        if (bFree && info.id == Singleton<DevelopGame>.Instance.FreeSkill.id && !Singleton<DevelopGame>.Instance.isFreeUnlock)
        {
            Singleton<AdsManager>.Instance.ShowVideoAds(VideoType.FreeSkill, () =>
            {
                SelectItem(info);
                // The flag is set inside the ad callback, after SelectItem, so later clicks on the
                // free skill select it directly.
                Singleton<DevelopGame>.Instance.isFreeUnlock = true;
            });
        }
        else
        {
            SelectItem(info);
        }
    }

    private void SelectItem(Skill info)
    {
        if (Singleton<DevelopGameNext>.Instance)
        {
            Singleton<DevelopGameNext>.Instance.OnSelectItem(mType, info);
        }
        else
        {
            Singleton<DevelopGame>.Instance.OnSelectItem(mType, info);
        }

        Destroy(gameObject);
    }

    private IEnumerator UpdateSize(int count)
    {
        // Waits for the end of the frame so the panel is resized after the cloned entries have
        // been through a frame; the dialog then copies the panel's size.
        yield return new WaitForEndOfFrame();
        PanelSubSelect.UpdateHorizontalSize(count, true);
        GetComponent<RectTransform>().sizeDelta = PanelSubSelect.GetComponent<RectTransform>().sizeDelta;
    }
}
