/*
 * Shows the end-of-game summary. Start scans every saved game history for counts and records, then
 * formats eight rich-text lines in the chosen language. InitUI shows the player figure, the title
 * and the continue button, then starts InitDetailesWithTime to fill the detail texts. That
 * coroutine moves and resizes the layout as texts wrap, waiting a frame after each change so
 * measured heights are current. Continue plays a click and destroys the screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FinaleDesu : MonoBehaviour {

[SerializeField]
private RectTransform ImgBack;

[SerializeField]
private GameObject PlayerMale;

[SerializeField]
private GameObject PlayerFemale;

[SerializeField]
private GameObject txtTitleCN;

[SerializeField]
private GameObject txtTitleEN;

[SerializeField]
private Text txtDesc;

[SerializeField]
private Transform DetailCN;

[SerializeField]
private Transform DetailEN;

[SerializeField]
private Button btnContinue;

[SerializeField]
private SpecialText txtContinue;

private readonly int GoodGameRank = ConstantData.GOOD_GAME_RANK;

/// <summary>
/// Base size of the English background before growth from the description text is added.
/// </summary>
private readonly Vector2 En_Min_SIZE = new Vector2(1080, 770);

private void Start() {
	var historyDict = Singleton<HistoryManager>.Instance.historyDict;
	var totalCount = historyDict.Count;

	var goodCount = 0;
	GameHistory highMoney = null;
	GameHistory higtCommentAll = null;
	GameHistory HighAddFans = null;

	// Ties keep the history met first, because the comparisons are strict.
	foreach (var item in historyDict) {
		var history = item.Value;
		if (history.CommentAll >= GoodGameRank) {
			goodCount++;
		}

		if (highMoney == null || highMoney.SalesAmount < history.SalesAmount) {
			highMoney = history;
		}

		if (higtCommentAll == null || higtCommentAll.CommentAll < history.CommentAll) {
			higtCommentAll = history;
		}

		if (HighAddFans == null || HighAddFans.addFans < history.addFans) {
			HighAddFans = history;
		}
	}

	var config = Singleton<ArchieveManager>.Instance.Config;

	// These entries are passed to ToDate as game times, so only their year is shown.
	var achiveFirst = config.ArchieveDict[ArchieveManager.SALE_CHAMPION_ID];
	var achiveRecord = config.ArchieveDict[ArchieveManager.STAR_STUDIO_ID];
	var titlePower = config.ArchieveDict[ArchieveManager.GAME_MASTER_ID];

	var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

	// Each line is taken by index by the children of DetailCN or DetailEN, so this order must
	// match the children's order.
	string[] details = {
		string.Format(isChinese ? "总共研制了{0}款游戏" : "A total of {0} games have been developed", Colored("1e7635", totalCount.ToString())),
		string.Format(isChinese ? "评分{0}分的共有{1}款" : "A total of {1} games with a score of {0}", Colored("c1570a", GoodGameRank.ToString()), Colored("1e7635", goodCount.ToString())),
		string.Format(isChinese ? "{0}游戏获得最高销售额{1}" : "{0} game got the highest sales {1}", Colored("1e7635", highMoney.name), Colored("1e7635", Tools.FormatMoney(highMoney.SalesAmount, 0, false))),
		string.Format(isChinese ? "{0}游戏获得最高评分{1}" : "{0} game got the highest score {1}", Colored("1e7635", higtCommentAll.name), Colored("c1570a", higtCommentAll.CommentAll.ToString())),
		string.Format(isChinese ? "{0}游戏获得最高{1}粉丝" : "{0} game got the most {1} fans", Colored("1e7635", HighAddFans.name), Colored("95349e", HighAddFans.addFans.ToString())),
		string.Format(isChinese ? "第{0}年获得{1}<color=#c1570a>成就</color>" : "Won {1} <color=#c1570a>achievement</color> in {0}", ToDate(achiveFirst), Colored("c1570a", Singleton<ArchieveManager>.Instance.archieveDict[ArchieveManager.SALE_CHAMPION_ID].Name)),
		string.Format(isChinese ? "第{0}年获得{1}<color=#c1570a>成就</color>" : "Won {1} <color=#c1570a>achievement</color> in {0}", ToDate(achiveRecord), Colored("c1570a", Singleton<ArchieveManager>.Instance.archieveDict[ArchieveManager.STAR_STUDIO_ID].Name)),
		string.Format(isChinese ? "第{0}年获得{1}<color=#c1570a>称号</color>" : "Won the <color=#c1570a>title of</color> {1} in {0}", ToDate(titlePower), Colored("c1570a", Singleton<ArchieveManager>.Instance.archieveDict[ArchieveManager.GAME_MASTER_ID].Name))
	};

	InitUI(details);
}

/// <summary>
/// Reduces a game time to its year through GameTimeLoop.FormatTime.
/// </summary>
private string ToDate(int time) {
	var format = new GameTimeLoop.FormatTime(time);
	return format.year.ToString();
}

/// <summary>
/// Example: Colored("1e7635", "12") gives &lt;color=#1e7635&gt;12&lt;/color&gt;.
/// </summary>
private string Colored(string color, string content) {
	return string.Format("<color=#{0}>{1}</color>", color, content);
}

private void InitUI(string[] details) {
	var isMale = Singleton<PlayerData>.Instance.CurrentData.isMale;
	PlayerMale.SetActive(isMale);
	PlayerFemale.SetActive(!isMale);

	var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
	txtTitleCN.SetActive(isChinese);
	txtTitleEN.SetActive(!isChinese);

	btnContinue.onClick.AddListener(OnClickContinue);
	txtContinue.text = isChinese ? "继续游戏" : "Continue";

	StartCoroutine(InitDetailesWithTime(details));
}

private IEnumerator InitDetailesWithTime(string[] details) {
	var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
	// The description height the layout is built for; any height above it pushes the details down.
	int originSize = 60;
	txtDesc.text = isChinese ? "祝贺你通关!之后你可以继续游戏。" : "Mission completed! Then you can continue the game.";

	yield return new WaitForEndOfFrame();

	// Forces a layout pass so txtDesc's height reflects the new text.
	Canvas.ForceUpdateCanvases();

	var detail = isChinese ? DetailCN : DetailEN;
	detail.gameObject.SetActive(true);
	var finalSize = ImgBack.sizeDelta;

	// Example: a description 100 high gives 100 − 60 = 40, then times the screen scale.
	var adjustDetail = txtDesc.GetComponent<RectTransform>().rect.height - originSize;
	adjustDetail *= Tools.GetScreenScaleTo1080();
	// Chinese keeps the background's current size; English starts from En_Min_SIZE plus that
	// growth.
	if (!isChinese) {
		finalSize = En_Min_SIZE + new Vector2(0, adjustDetail);
	}
	var detailRect = detail.GetComponent<RectTransform>();
	detailRect.localPosition -= new Vector3(0, adjustDetail);
	var adjustPosY = 0f;
	// Each child is first moved down by the growth of the lines above it and then filled. If its
	// new text is taller, the difference adds to adjustPosY. Example: a line growing from 40 to 80
	// shifts every later line down 40 scaled units.
	for (int i = 0; i < detail.childCount; i++) {
		float oldHeight = 0f;
		var desc = detail.GetChild(i).GetComponent<Text>();
		var rt = desc.GetComponent<RectTransform>();
		rt.localPosition -= new Vector3(0, adjustPosY) * Tools.GetScreenScaleTo1080();
		oldHeight = rt.rect.height;
		desc.text = details[i];
		Canvas.ForceUpdateCanvases();
		yield return new WaitForEndOfFrame();

		if (rt.rect.height > oldHeight) {
			adjustPosY += rt.rect.height - oldHeight;
		}
	}

	// Only the height is scaled; the width keeps its value.
	finalSize = new Vector2(finalSize.x, finalSize.y * Tools.GetScreenScaleTo1080());
	ImgBack.sizeDelta = finalSize;
}

private void OnClickContinue() {
	Singleton<AudioManager>.Instance.PlayClickAudio();
	Destroy(gameObject);
}

}
