/*
 * Achievement dialog: it builds five side tabs, and selecting a tab destroys the current rows and
 * instantiates one ArchievenProty per achievement of that type from ArchieveManager, then resizes
 * the scrolling panel. A tab's sibling index is cast to ArchievementType, so the tab label order
 * has to follow the enum's order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogArchievement : MonoBehaviour
{

    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private Transform PanelSideSelect;
    [SerializeField]
    private DoubleSpriteButton SideSelectProty;
    /// <summary>
    /// The selected tab, unselected before another tab takes its place.
    /// </summary>
    private DoubleSpriteButton CurrentSideSelect;

    [SerializeField]
    private SlideablePanel PanelContent;
    [SerializeField]
    private ArchievenProty ContentProty;
    [SerializeField]
    private ArchievenProty ContentProtyMark2;

    private List<ArchievenProty> ArchieveList = new List<ArchievenProty>();

    // Start is called before the first frame update
    void Start()
    {
        InitUI();
        InitSelection();
    }

    private void InitUI()
    {
        var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "游戏成就" : "Achievements";
    }

    private void InitSelection()
    {
        var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        // Vertical gap between tabs: 140 units, scaled by the screen factor relative to 1080.
        var space = 140f * Tools.GetScreenScaleTo1080();


        string[] datasCH = { "销售榜", "财富榜", "评测榜", "粉丝", "销售额" };
        string[] datasEN = { "Sales Ranking", "Fortune Ranking", "Reviews Ranking", "Fans Ranking", "Sales " };

        for (int i = 0; i < 5; i++)
        {
            var title = isChinese ? datasCH[i] : datasEN[i];

            var go = Instantiate(SideSelectProty, PanelSideSelect);
            go.gameObject.SetActive(true);
            // The sibling index set here is read back in OnClickSideSelect to pick the achievement
            // type.
            go.transform.SetSiblingIndex(i);
            go.InitWithListener(() =>
            {
                // go is declared inside the loop, so each closure passes its own button.
                OnClickSideSelect(go);
            }, title);
            // Tabs stack downward from the template's position, one gap per index.
            go.transform.position = SideSelectProty.transform.position + new Vector3(0, -space * i);

            if (i == 0)
            {

                CurrentSideSelect = go;
            }
        }
        // Fires the first tab's Button click so its listeners run as soon as the dialog opens.
        CurrentSideSelect.GetComponent<Button>().onClick.Invoke();

    }


    private void OnClickSideSelect(DoubleSpriteButton btn)
    {
        if(CurrentSideSelect != null)
        {
            CurrentSideSelect.UnSelect();
        }
        Singleton<AudioManager>.Instance.PlayClickAudio();
        CurrentSideSelect = btn;

        var index = btn.transform.GetSiblingIndex();
        InitSubSelect(index);
    }

    private void DeleteList()
    {
        foreach (var item in ArchieveList)
        {
            Destroy(item.gameObject);
        }
        ArchieveList.Clear();
    }

    private void InitSubSelect( int index)
    {
        // Rows from the previous tab are destroyed before the new type is loaded.
        DeleteList();

        List<Archievement> list = Singleton<ArchieveManager>.Instance.GetListWithType((ArchievementType)index);
       
        
        foreach (var info in list)
        {
            ArchievenProty archieve = null;
            // An iconIndex of -1 means a plain row; any other value uses the icon row prefab.
            if(info.iconIndex == -1)
            {
                archieve = Instantiate(ContentProty, PanelContent.transform);
            }
            else
            {
                archieve = Instantiate(ContentProtyMark2, PanelContent.transform);
            }
            archieve.gameObject.SetActive(true);
            archieve.InitWithInfo(info);

            ArchieveList.Add(archieve);
        }

        // Panel sizing runs 0.1 s later in a coroutine, after the new rows are added.
        StartCoroutine(UpdateSize(list.Count));
    }

    private IEnumerator UpdateSize(int count)
    {
        yield return new WaitForSeconds(0.1f);
        PanelContent.UpdateHorizontalSize(count, true);
    }
}
