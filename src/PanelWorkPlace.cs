/*
 * Office building screen that lists every work place from WorkPlaceManager as an entry in a
 * slideable panel and refreshes all entries after a purchase. Entries with a purchase ID are moved
 * to a fixed sibling slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelWorkPlace : Singleton<PanelWorkPlace> {
    [SerializeField] Text txtTitle;

    [SerializeField] public Color ColorNormal;

    [SerializeField] public Color ColorRed;

    [SerializeField] SlideablePanel PanelSelect;

    [SerializeField] PlaceSelectProty SelectProty;

    List<PlaceSelectProty> SelectList = new List<PlaceSelectProty>();

    void Start() {
        txtTitle.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "写字楼" : "Office Building";
        StartCoroutine(InitSelection());
    }

    IEnumerator InitSelection() {
        Dictionary<int, WorkPlace> list = Singleton<WorkPlaceManager>.Instance.workPlaceDict;
        foreach (var item in list) {
            CreateSelect(item.Value);
        }
        // The panel is resized by the number of work places only after a 0.1 second wait, once the
        // new entries exist.
        yield return new WaitForSeconds(0.1f);
        PanelSelect.UpdateHorizontalSize(list.Count, true);
    }

    private void CreateSelect(WorkPlace info) {
        var select = Instantiate(SelectProty, PanelSelect.transform);
        select.gameObject.SetActive(true);
        select.InitWithInfo(info);
        SelectList.Add(select);
        if (info.purchaseID != 0) {
            select.transform.SetSiblingIndex(ConstantData.PURCHASE_ITEM_INDEX);
        }
    }

    public void OnClickPurchase(WorkPlace info) {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<PlayerData>.Instance.PurchaseWorkPlace(info);
        // Only purchases with purchase ID 0 update the background and refresh the entries here.
        if (info.purchaseID == 0) {
            Singleton<PanelBackgroud>.Instance.UpdateWorkPlace();
            UpdateStatus();
        }
    }

    public void UpdateStatus() {
        foreach (var item in SelectList) {
            item.Refresh();
        }
    }
}
