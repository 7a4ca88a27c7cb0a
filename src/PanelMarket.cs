/*
 * Marketing window that builds one MarketContentProty card per market entry inside a sliding panel
 * and can refresh all of them. Cards are cloned from a template, the paid entry is moved to a
 * fixed sibling position, and the panel width is set after a short delay once the cards exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PanelMarket : Singleton<PanelMarket>
{

	[SerializeField]
	private UnityEngine.UI.Text txtTitle;

	[SerializeField]
	private SlideablePanel PanelContent;

	[SerializeField]
	private MarketContentProty ContentProty;

	private List<MarketContentProty> ItemList = new List<MarketContentProty>();


	// Use this for initialization
	void Start () {

		bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
		txtTitle.text = isChinese ? "市场营销" : "Marketing";

		InitSelections();
	}


	void InitSelections() {
		List<Market> list = Singleton<MarketManager>.Instance.GetAllList();
		foreach (var item in list) {
			MarketContentProty contentProty = Instantiate<MarketContentProty>(ContentProty, PanelContent.transform);
			contentProty.gameObject.SetActive(true);
			contentProty.InitWithInfo(item);
			if (item.purchaseID != 0) {
				// Only the paid entry is moved; the others keep the order returned by GetAllList.
				contentProty.transform.SetSiblingIndex(ConstantData.PURCHASE_ITEM_INDEX);
			}
			ItemList.Add (contentProty);
		}

		StartCoroutine (UpdateSize(list.Count));
	}

	public void UpdateMarket() {
		foreach (var prop in ItemList) {
			prop.Refresh ();
		}
	}

	IEnumerator UpdateSize(int count) {
		// Sizing is deferred by 0.1 seconds, after the cards created above have been added to the
		// content.
		yield return new WaitForSeconds (0.1f);
		PanelContent.UpdateHorizontalSize (count);
	}
}
