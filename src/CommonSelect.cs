/*
 * Builds a pop-up list of choices for one skill category. InitWithType sets the title, stores the
 * category and starts the InitSelection coroutine, which clones a template button for each skill
 * of that type. Each button is marked locked or unlocked and wired to OnSelectItem. OnSelectItem
 * reports the pick to DevelopGame and destroys the pop-up. InitWithType must run first, because
 * InitSelection reads mType.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommonSelect : MonoBehaviour {

[SerializeField]
private Text txtTitle;

[SerializeField]
private SlideablePanel PanelSelect;

[SerializeField]
private Button SelectProty;

private GameSKillType mType;

public void InitWithType(GameSKillType type) {
	var data = GameSkillManager.Instance.GetSkillDataList();
	var format = Singleton<ConfigSaveFile>.Instance.IsChinese ? "选择{0}" : "Chose {0}";
	// The skill data list is indexed by the enum's integer value, so its order must follow
	// GameSKillType.
	txtTitle.text = string.Format(format, data[(int)type].name);
	mType = type;

	StartCoroutine(InitSelection());
}

private IEnumerator InitSelection() {
	bool bFree = Singleton<DevelopGame>.Instance.FreeSkill != null && Singleton<DevelopGame>.Instance.FreeSkill.type == mType;

	var dataList = GameSkillManager.Instance.GetAllSkillWithType(mType, false);
	foreach (var info in dataList) {
		var button = Instantiate(SelectProty, PanelSelect.transform);
		button.gameObject.SetActive(true);

		var isUnlock = GameSkillManager.Instance.IsSkillUnlock(mType, info);
		var resultName = info.Name;
		if (info.useMoney > 0) {
			var moneyFormat = "({0})";
			// The free skill shows an icon quad in the brackets instead of its price.
			if (bFree && Singleton<DevelopGame>.Instance.FreeSkill.id == info.id) {
				var insertString = string.Format(moneyFormat, "<quad name=iconFree size=42 width=1 />");
				resultName += insertString;
			} else {
				var moneyVal = string.Format(moneyFormat, Tools.FormatMoney(info.useMoney, 0, false));
				resultName += Tools.Colored(ColorType.Money, moneyVal);
			}
		}

		// A locked skill shows only "?", cannot be clicked, shows the lock image and gets the gray
		// sprite.
		button.GetComponentInChildren<Text>().text = isUnlock ? resultName : "?";
		button.onClick.AddListener(() => {
			OnSelectItem(info);
		});

		button.GetComponent<Button>().interactable = isUnlock;
		button.transform.Find("imgLock").gameObject.SetActive(!isUnlock);

		if (!isUnlock) {
			button.GetComponent<Image>().sprite = Singleton<DevelopGame>.Instance.GraySelectSprite;
		}
	}

	//delay update because of "Verticcal Layout Group"
	yield return new WaitForSeconds(0.1f);
	// Rounds half the item count up, so 5 skills give 3 and 4 give 2.
	PanelSelect.UpdateHorizontalSize((dataList.Count + 1) / 2, true);
}

private void OnSelectItem(Skill info) {
	Singleton<AudioManager>.Instance.PlayClickAudio();
	Singleton<DevelopGame>.Instance.OnSelectItem(mType, info);
	Destroy(gameObject);
}

}
