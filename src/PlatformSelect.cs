/*
 * Submenu listing unlocked platforms as buttons cloned from SelectProty, each labelled with its
 * name plus the permit price when not yet permitted. Choosing a permitted platform hands it to
 * DevelopGame and destroys this menu; otherwise the permit dialog opens for that platform.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//平台选择二级菜单
public class PlatformSelect : Singleton<PlatformSelect>
{
    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private SlideablePanel PanelSelect;

    [SerializeField]
    private Button SelectProty;

    [SerializeField]
    private DialogPermit PermitProty;

    void Start()
    {
        txtTitle.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "选择平台" : "Platform Select";
        UpdateSelections();
    }

    public void UpdateSelections()
    {
        for (int i = 0; i < PanelSelect.transform.childCount; i++)
        {
            // Destroy takes effect at frame end, so childCount stays stable through this loop
            // while the old buttons linger until then.
            Destroy(PanelSelect.transform.GetChild(i).gameObject);
        }

        List<GamePlatform> list = Singleton<GamePlatformManager>.Instance.GetUnlockPlatform();
        foreach (GamePlatform info in list)
        {
            Button go = Instantiate(SelectProty, PanelSelect.transform);
            go.gameObject.SetActive(true);
            go.GetComponentInChildren<Text>().text = IsPermitted(info) ? info.Name : info.Name + " " + Tools.FormatMoney(info.permitCost, 0, true);
            // foreach gives each iteration its own info, so each button's lambda selects its own
            // platform.
            go.onClick.AddListener(() =>
            {
                OnSelectPlatform(info);
            });
        }
        // Two rows: 5 platforms need (5 + 1) / 2 = 3 columns.
        PanelSelect.UpdateHorizontalSize((list.Count + 1) / 2, true);
    }

    /// <summary>
    /// 不需要许可证的平台，或者已经购买了许可证
    /// </summary>
    private bool IsPermitted(GamePlatform info)
    {
        return info.permitCost == 0 || Singleton<GamePlatformManager>.Instance.IsPlatformPermitted(info.id);
    }

    private void OnSelectPlatform(GamePlatform info)
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        if (IsPermitted(info))
        {
            Singleton<DevelopGame>.Instance.OnSelectPlatForm(info);
            Destroy(gameObject);
        }
        else
        {
            Singleton<DialogManager>.Instance.Open(PermitProty).InitWithInfo(info);
        }
    }
}
