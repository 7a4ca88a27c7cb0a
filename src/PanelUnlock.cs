/*
 * Shows the next feature the timeline will unlock and how long until it opens, using non-clickable
 * copies of bottom-bar buttons as icons. Start subscribes UpdateTime to weekly ticks and
 * UpdateLang to language changes, then runs UpdateTime after 0.1 seconds. Each UpdateTime clears
 * the old icons and rebuilds them for the feature id. It then resizes the background and moves the
 * sale panel depending on whether an unlock is pending. When TimeInt is 1, ShowUnlockMove waits
 * for the unlock moment and flies copies of the real buttons from the icons to their places in the
 * bottom bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelUnlock : MonoBehaviour
{

	[SerializeField]
	private RectTransform Unlock;

	[SerializeField]
	private SpecialText txtTitle;

	[SerializeField]
	private SpecialText txtNumber;

	[SerializeField]
	private Transform IconParent;

	[SerializeField]
	private RectTransform PanelSale;

	// Use this for initialization
	void Start ()
	{
		Singleton<GameTimeLoop>.Instance.onWeekUpdate.AddListener (UpdateTime);
		Singleton<ConfigSaveFile>.Instance.onLanguageChanged.AddListener (UpdateLang);
		UpdateLang (Singleton<ConfigSaveFile>.Instance.IsChinese);
		Invoke ("UpdateTime", 0.1f);
	}

	void UpdateLang (bool isChinese)
	{
		txtTitle.text = (isChinese ? "年后开放" : "years after");
		txtTitle.fontSize = (isChinese ? 42 : 36);
	}

	void UpdateTime ()
	{
		Timeline.UnlockFeature info = Singleton<Timeline>.Instance.GetNextUnlock ();

		bool isExist = info != null;

		Unlock.gameObject.SetActive (isExist);
		// Destroy takes effect at the end of the frame, so childCount stays stable while this loop
		// walks over the old icons.
		for (int i = 0; i < IconParent.transform.childCount; i++) {
			Transform child = IconParent.transform.GetChild (i);
			if (child) {
				Destroy (child.gameObject);
			}
		}
		if (isExist) {
			txtNumber.text = info.Time;

			// 添加图标
			bool outSize = false;
			// Ids 3, 4 and 7 show a workplace icon named from info.extraNum, and id 1 shows two
			// icons and so sets outSize.
			switch (info.id) {
			case 0:
				InitProty (Singleton<PanelBottom>.Instance.BtnBet);
				break;
			case 1:
				InitProty (Singleton<PanelBottom>.Instance.BtnPlace);
				InitProty (Singleton<PanelBottom>.Instance.BtnHire);
				outSize = true;
				break;
			case 2:
				InitProty (Singleton<PanelBottom>.Instance.BtnPromotion);
				break;
			case 3:
				InitWorkPlace (info.extraNum);
				break;
			case 4:
				InitWorkPlace (info.extraNum);
				break;
			case 5:
				InitProty (Singleton<PanelBottom>.Instance.BtnRank);
				break;
			case 6:
				InitProty (Singleton<PanelBottom>.Instance.BtnTrain);
				break;
			case 7:
				InitWorkPlace (info.extraNum);
				break;
			}

			// 设置背景大小
			RectTransform trans = Unlock.GetComponent<RectTransform> ();
			Vector2 size = trans.rect.size;

			// Two icons get the wider 371 background; a single icon gets 261.
			if (outSize) {
				size = new Vector2 (371, size.y);	
			} else {
				size = new Vector2 (261, size.y);	
			}
			trans.sizeDelta = size;
		
			if (info.TimeInt == 1) {
				StartCoroutine (ShowUnlockMove (info));
			}
		}
		AdjustSalePos (isExist);
	}

	// 显示解锁效果
	IEnumerator ShowUnlockMove (Timeline.UnlockFeature info)
	{
		// GetVeryButton must return buttons in the same order and count as the icons UpdateTime
		// added for this id, because the i-th icon position is paired with the i-th button below.
		List<Button> desList = GetVeryButton (info.id);

		// Icon positions are copied as values before the wait, so the start points do not depend
		// on the icons still existing later.
		List<Vector3> transList = new List<Vector3> ();
		for (int i = 0; i < IconParent.transform.childCount; i++) {
			Transform child = IconParent.transform.GetChild (i);
			transList.Add (child.position);
		}
		// Polls once per frame until the game time reaches the unlock time.
		while (Singleton<GameTimeLoop>.Instance.CurrentTimeInInt < info.unlockIime) {
			yield return new WaitForEndOfFrame ();
		}

		float MoveTime = 1.0f;
		List<GameObject> originList = new List<GameObject> ();
		List<GameObject> desObjList = new List<GameObject> ();
		for (int i = 0; i < desList.Count; i++) {
			Vector3 origin = transList [i]; // 左侧图标初始位置
			Button desObj = desList [i]; // 右侧最终按钮

			desObj.gameObject.SetActive (true);

			Button obj = GameObject.Instantiate<Button> (desObj, Singleton<PanelBottom>.Instance.transform);	

			// 隐藏最后按钮上的名字
			desObj.GetComponent<ButtonName> ().SetHide (true);

			// Forcing a canvas rebuild and waiting a frame gives the newly shown button its layout
			// position before desPos is read.
			Canvas.ForceUpdateCanvases ();
			yield return new WaitForEndOfFrame ();

			Vector3 desPos = desObj.transform.position; // 右侧最终按钮位置
		
			obj.gameObject.SetActive (true);
			obj.transform.position = origin;
		
			// Stays true while the copies fly and is reset after MoveTime below.
			Singleton<PanelBottom>.Instance.isStopCheckButton = true;

			iTween.MoveTo (obj.gameObject, iTween.Hash (
				"time", MoveTime,
				"delay", 0,
				"easeType", iTween.EaseType.easeOutQuint,
				"x", desPos.x,
				"y", desPos.y,
				"z", desPos.z)
			);

			originList.Add (obj.gameObject);
			desObjList.Add (desObj.gameObject);
		}

		yield return new WaitForSeconds (MoveTime);

		// After the flight, the real buttons get their names back, the flying copies are destroyed
		// and the bottom bar updates its state for the current time.
		Singleton<PanelBottom>.Instance.isStopCheckButton = false;

		foreach (var item in desObjList) {
			item.GetComponent<ButtonName> ().SetHide (false);
		}
		foreach (var item in originList) {
			Destroy (item.gameObject);
		}

		Singleton<PanelBottom>.Instance.UpdateStatus (Singleton<GameTimeLoop>.Instance.CurrentTime);
	}

	List<Button> GetVeryButton (int id)
	{
		List<Button> list = new List<Button> ();

		switch (id) {
		case 0:
			list.Add (Singleton<PanelBottom>.Instance.BtnBet);
			break;
		case 1:
			list.Add (Singleton<PanelBottom>.Instance.BtnPlace);
			list.Add (Singleton<PanelBottom>.Instance.BtnHire);
			break;
		case 2:
			list.Add (Singleton<PanelBottom>.Instance.BtnPromotion);
			break;
		case 3:
			list.Add (Singleton<PanelBottom>.Instance.BtnPlace);
			break;
		case 4:
			list.Add (Singleton<PanelBottom>.Instance.BtnPlace);
			break;
		case 5:
			list.Add (Singleton<PanelBottom>.Instance.BtnRank);
			break;
		case 6:
			list.Add (Singleton<PanelBottom>.Instance.BtnTrain);
			break;
		case 7:
			list.Add (Singleton<PanelBottom>.Instance.BtnPlace);
			break;
		}

		return list;
	}

	void InitProty (Button Proty)
	{
		Button button = Instantiate<Button> (Proty, IconParent);
		button.gameObject.SetActive (true);
		// Removing the Button component leaves only the visuals, so the icon cannot be clicked.
		Destroy (button.GetComponent<Button> ());
	}

	void InitWorkPlace (int id)
	{
		WorkPlace place = Singleton<WorkPlaceManager>.Instance.workPlaceDict [id];
		Button button = Instantiate<Button> (Singleton<PanelBottom>.Instance.BtnPlace, IconParent);
		button.gameObject.SetActive (true); 
		Destroy (button.GetComponent<Button> ());
		button.GetComponent<ButtonName> ().SetButtonName (place.name, place.nameEN);
		// The workplace copy loses its "LotteryAni" child when it has one.
		Transform lottery = button.transform.Find ("LotteryAni");
		if (lottery) {
			Destroy (lottery.gameObject);
		}
	}

	void AdjustSalePos (bool isExist)
	{
		// -424 is used while the unlock banner is shown, and -197 when nothing is pending.
		float height = isExist ? -424 : -197;
		PanelSale.anchoredPosition = new Vector2 (0, height);
	}
}
