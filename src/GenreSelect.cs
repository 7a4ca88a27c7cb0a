/*
 * Lists every skill of one configurable type, Genre by default or Theme, as buttons and passes the
 * clicked skill to DevelopGame. Locked skills show "?", a lock image and DevelopGame's gray
 * sprite, and cannot be clicked. Choosing a skill destroys this menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//类型选择二级菜单 (题材选择也用它)
public class GenreSelect : MonoBehaviour
{
    [SerializeField]
    private GameSKillType SkillType = GameSKillType.Genre;

    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private SlideablePanel PanelSelect;

    [SerializeField]
    private Button SelectProty;

    void Start()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        // Any type other than Theme gets the genre title.
        txtTitle.text = SkillType == GameSKillType.Theme ? (isChinese ? "选择题材" : "Theme Select") : (isChinese ? "选择类型" : "Genre Select");
        StartCoroutine(InitSelection());
    }

    private IEnumerator InitSelection()
    {
        List<Skill> skillist = GameSkillManager.Instance.GetAllSkillWithType(SkillType, false);
        foreach (Skill info in skillist)
        {
            Button go = Instantiate(SelectProty, PanelSelect.transform);
            go.gameObject.SetActive(true);
            bool unlock = GameSkillManager.Instance.IsSkillUnlock(SkillType, info);
            go.GetComponentInChildren<Text>().text = unlock ? info.Name : "?";
            go.onClick.AddListener(() =>
            {
                OnSelectSkill(info);
            });
            go.interactable = unlock;
            // The template button needs a child named imgLock, because Transform.Find returns null
            // when no child has that name.
            go.transform.Find("imgLock").gameObject.SetActive(!unlock);
            if (!unlock)
            {
                go.GetComponent<Image>().sprite = Singleton<DevelopGame>.Instance.GraySelectSprite;
            }
        }

        yield return new WaitForSeconds(0.1f);
        // The panel is sized 0.1 s after the buttons are cloned, using half the skill count
        // rounded up; for example, 7 skills give (7 + 1) / 2 = 4.
        PanelSelect.UpdateHorizontalSize((skillist.Count + 1) / 2, true);
    }

    private void OnSelectSkill(Skill info)
    {
        Singleton<DevelopGame>.Instance.OnSelectItem(SkillType, info);
        Destroy(gameObject);
    }
}
