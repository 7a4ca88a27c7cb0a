/*
 * Drives the game-creation dialog, which collects one id per category into a GameDevelop record.
 * PanelDetail covers scope, theme, genre, story and platform, and PanelFeature covers engine,
 * design, graphics, sound and AI. AddSubSelect opens a DevSubDialog under a given button. Picks
 * come back through OnSelectItem or OnSelectPlatForm, which store the id, set the matching
 * SelectCheck flag and recompute the cost. OnClickNext and OnClickBack swap the two panels.
 * OnClickConfirm hands the record to GameDevelopManager and destroys the dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one game being designed; an id of 0 in a category field means nothing is chosen, and that
/// category then adds no time or factor.
/// </summary>
[System.Serializable]
public class GameDevelop {
/// <summary>
/// The id is the timestamp taken when the record is created.
/// </summary>
public int id = Tools.GetCurrentTimeStamp();
public string name;
public int scopeID;
public int themeID;
public int genreID;
public int storyID;

public int platFormID;
public int engineID;
public int designID;
public int graphicsID;
public int soundID;
public int aiID;

/// <summary>
/// Sums plusTime over the nine skill categories, scope included; platform has no entry here.
/// Example: design adding 2 and sound adding 3, with the rest unset, gives 5.
/// </summary>
public int ExtraTime {
	get {
		int totalTime = 0;
		if (aiID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.AI, aiID).plusTime;
		}
		if (designID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Design, designID).plusTime;
		}
		if (engineID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Engine, engineID).plusTime;
		}
		if (genreID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Genre, genreID).plusTime;
		}
		if (graphicsID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Graphics, graphicsID).plusTime;
		}
		if (scopeID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Scope, scopeID).plusTime;
		}
		if (soundID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Sound, soundID).plusTime;
		}
		if (storyID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Story, storyID).plusTime;
		}
		if (themeID != 0) {
			totalTime += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Theme, themeID).plusTime;
		}

		return totalTime;
	}
}

/// <summary>
/// Sums additionFactor the same way but leaves scope out; scope's factor is read on its own through
/// ScopFactor.
/// </summary>
public float AddFactor {
	get {
		float fator = 0;
		if (aiID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.AI, aiID).additionFactor;
		}
		if (designID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Design, designID).additionFactor;
		}
		if (engineID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Engine, engineID).additionFactor;
		}
		if (genreID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Genre, genreID).additionFactor;
		}
		if (graphicsID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Graphics, graphicsID).additionFactor;
		}
		if (soundID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Sound, soundID).additionFactor;
		}
		if (storyID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Story, storyID).additionFactor;
		}
		if (themeID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Theme, themeID).additionFactor;
		}

		return fator;
	}
}

public float ScopFactor {
	get {
		float fator = 0;
		if (scopeID != 0) {
			fator += GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Scope, scopeID).additionFactor;
		}

		return fator;
	}
}

/// <summary>
/// Starts at 0 and is set to 0 again in OnClickConfirm before the record is handed on.
/// </summary>
public float MarketFactor = 0;

public int developCost;
public int totalCostTime;
}

/// <summary>
/// A singleton, so CommonSelect reaches it through Singleton&lt;DevelopGame&gt;.Instance.
/// </summary>
public class DevelopGame : Singleton<DevelopGame> {

[SerializeField]
private RectTransform ImgBack;

[SerializeField]
private Text txtTitle;

[SerializeField]
private Text descCost;

[SerializeField]
private Text txtCost;

[SerializeField]
private PanelDetail PanelDetail;

[SerializeField]
private PanelFeature PanelFeature;

[SerializeField]
private DevSubDialog SubSelectProty;

[SerializeField]
private DevSubDialog SubSelectProtyEn;

[SerializeField]
public Sprite GraySelectSprite;

[SerializeField]
private Button BtnClose;

[SerializeField]
private Button BtnBack;

/// <summary>
/// One flag per category; DetailReady is true only when all five detail flags are set, and
/// FeatureReady likewise for the five feature flags.
/// </summary>
public class SelectCheck {
	public bool scopeCheck;
	public bool themeCheck;
	public bool genreCheck;
	public bool storyCheck;
	public bool platformCheck;

	public bool engineCheck;
	public bool designCheck;
	public bool graphicsCheck;
	public bool soundCheck;
	public bool aiCheck;

	public bool DetailReady {
		get {
			return scopeCheck && themeCheck && genreCheck && storyCheck && platformCheck;
		}
	}

	public bool FeatureReady {
		get {
			return engineCheck && designCheck && graphicsCheck && soundCheck && aiCheck;
		}
	}
}

/// <summary>
/// The skill offered free, taken from StartFreeCheck in Start; it may be null, which CheckCost and
/// CommonSelect test before use.
/// </summary>
public GameSkillManager.FreeSkill FreeSkill {
	get; private set;
}

public bool isFreeUnlock {
	set;
	get;
}

public SelectCheck selectCheck {
	get; private set;
}

private GameDevelop develop;

void Start() {
	// Screens taller than 1.8 times their width, such as 1125 by 2436 (ratio about 2.17), get
	// ConstantData.IPHONE_X_NOTCH as the background's top offset.
	if ((float)Screen.height / Screen.width > 1.8f) {
		ImgBack.offsetMax = new Vector2(0, ConstantData.IPHONE_X_NOTCH);
	}

	Singleton<HackCheck>.Instance.Check();

	FreeSkill = GameSkillManager.Instance.StartFreeCheck();
	isFreeUnlock = false;
	// selectCheck and develop must exist before CheckButtonStatus, which writes both, and before
	// CheckCost, which reads develop.
	selectCheck = new SelectCheck();
	develop = new GameDevelop();
	CheckButtonStatus();
	InitUI();
	PanelDetail.gameObject.SetActive(true);
	PanelDetail.InitUI();
	CheckCost();

	BtnBack.onClick.AddListener(OnClickBack);
	BtnBack.gameObject.SetActive(false);

	if (Singleton<TutorialManager>.Instance.isTutorialLeft) {
		Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.TwiceOpen);
	}
}

private void InitUI() {
	var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

	txtTitle.text = isChinese ? "研发游戏" : "R&D Game";
	descCost.text = isChinese ? "成本:" : "Cost:";
}

private void CheckButtonStatus() {
	// A flag starts true when no skill of that type is unlocked, so an empty category never holds
	// back DetailReady or FeatureReady.
	selectCheck.scopeCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Scope).Count == 0;
	selectCheck.themeCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Theme).Count == 0;
	selectCheck.genreCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Genre).Count == 0;
	selectCheck.storyCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Story).Count == 0;

	selectCheck.platformCheck = Singleton<GamePlatformManager>.Instance.GetUnlockPlatform().Count == 0;

	selectCheck.engineCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Engine).Count == 0;
	selectCheck.designCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Design).Count == 0;
	selectCheck.graphicsCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Graphics).Count == 0;
	selectCheck.soundCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.Sound).Count == 0;
	selectCheck.aiCheck = GameSkillManager.Instance.GetUnlockSKillWithType(GameSKillType.AI).Count == 0;

	// While the timeline's scope feature is off, scope is fixed to id 1 and counted as chosen.
	if (!Singleton<Timeline>.Instance.isGameScopActive) {
		selectCheck.scopeCheck = true;
		develop.scopeID = 1;
	}
}

public void AddSubSelect(Transform btnOrigin, GameSKillType type) {
	StartCoroutine(AddSubSelectWithTime(btnOrigin, type));
}

private IEnumerator AddSubSelectWithTime(Transform btnOrigin, GameSKillType type) {
	// Only one sub-dialog is kept: the previous one is destroyed before the new one is built.
	DeleteSubSelect();

	var protyType = Singleton<ConfigSaveFile>.Instance.IsChinese ? SubSelectProty : SubSelectProtyEn;
	var sub = Instantiate(protyType, transform);
	sub.gameObject.SetActive(true);
	sub.InitWithType(type);

	var subRect = sub.GetComponent<RectTransform>();
	var originRect = btnOrigin.GetComponent<RectTransform>();

	// Waits a frame so the new dialog's rect has its laid-out height before it is placed.
	yield return new WaitForEndOfFrame();

	// Puts the dialog's top 24 units above the origin button's bottom edge, all scaled to a 1080
	// reference. Example at scale 1: a button at y 500, 100 high, and a dialog 200 high give 500 −
	// 50 − 100 + 24 = 374.
	subRect.position = new Vector3(subRect.position.x, originRect.position.y
		- originRect.rect.height / 2 * Tools.GetScreenScaleTo1080()
		- subRect.rect.height / 2 * Tools.GetScreenScaleTo1080()
		+ 24 * Tools.GetScreenScaleTo1080());

	CurrentSubSelect = sub.gameObject;
}

public void DeleteSubSelect() {
	if (CurrentSubSelect) {
		Destroy(CurrentSubSelect);
		CurrentSubSelect = null;
	}
}

private GameObject CurrentSubSelect;

/// <summary>
/// Platforms arrive here instead of OnSelectItem because they are GamePlatform, not Skill.
/// </summary>
public void OnSelectPlatForm(GamePlatform info) {
	develop.platFormID = info.id;
	selectCheck.platformCheck = true;
	PanelDetail.OnSelectPlatform(info);
	CheckCost();
}

public void OnSelectItem(GameSKillType type, Skill info) {
	Singleton<AudioManager>.Instance.PlayClickAudio();

	// Only the panel now shown is told about the pick.
	if (PanelDetail.gameObject.activeSelf) {
		PanelDetail.OnSelectItem(type, info);
	}

	if (PanelFeature.gameObject.activeSelf) {
		PanelFeature.OnSelectItem(type, info);
	}

	// Platform has no case here; a type not listed leaves develop unchanged, but the cost is still
	// recomputed.
	switch (type) {
	case GameSKillType.Genre:
		develop.genreID = info.id;
		selectCheck.genreCheck = true;
		break;
	case GameSKillType.Scope:
		develop.scopeID = info.id;
		selectCheck.scopeCheck = true;
		break;
	case GameSKillType.Story:
		develop.storyID = info.id;
		selectCheck.storyCheck = true;
		break;
	case GameSKillType.Theme:
		develop.themeID = info.id;
		selectCheck.themeCheck = true;
		break;

	case GameSKillType.Engine:
		develop.engineID = info.id;
		selectCheck.engineCheck = true;
		break;
	case GameSKillType.Design:
		develop.designID = info.id;
		selectCheck.designCheck = true;
		break;
	case GameSKillType.Graphics:
		develop.graphicsID = info.id;
		selectCheck.graphicsCheck = true;
		break;
	case GameSKillType.Sound:
		develop.soundID = info.id;
		selectCheck.soundCheck = true;
		break;
	case GameSKillType.AI:
		develop.aiID = info.id;
		selectCheck.aiCheck = true;
		break;
	}

	CheckCost();
}

/// <summary>
/// Stores the name entered on the detail step, swaps the close button for back, and shows and
/// initialises the feature panel.
/// </summary>
public void OnClickNext(string name) {
	Singleton<AudioManager>.Instance.PlayClickAudio();

	if (Singleton<TutorialManager>.Instance.isTutorialLeft) {
		Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.Feature);
	}

	develop.name = name;

	BtnClose.gameObject.SetActive(false);
	BtnBack.gameObject.SetActive(true);
	PanelDetail.gameObject.SetActive(false);
	PanelFeature.gameObject.SetActive(true);
	PanelFeature.InitUI();
}

/// <summary>
/// Returns to the detail panel and keeps every choice already made on the feature step.
/// </summary>
private void OnClickBack() {
	Singleton<AudioManager>.Instance.PlayClickAudio();
	BtnBack.gameObject.SetActive(false);

	BtnClose.gameObject.SetActive(true);
	PanelDetail.gameObject.SetActive(true);
	PanelFeature.gameObject.SetActive(false);
}

/// <summary>
/// MarketFactor is zeroed before the record goes to StartDevelop, and the dialog destroys itself
/// right after.
/// </summary>
public void OnClickConfirm() {
	Singleton<AudioManager>.Instance.PlayClickAudio();
	develop.MarketFactor = 0;
	Singleton<GameDevelopManager>.Instance.StartDevelop(develop);

	Destroy(gameObject);
}

/// <summary>
/// Story and the five feature costs are held in separate variables so the free skill can zero the
/// one it matches; genre, scope, theme and platform are never discounted. Example: engine 1000 and
/// a free design of 500 add 1000 to the other parts.
/// </summary>
private void CheckCost() {
	int costAll = 0;
	int storyCost = GameStoryManager.Instance.GetDevelopCost(develop.storyID);

	int engineCost = GameEngineManager.Instance.GetDevelopCost(develop.engineID);
	int designCost = GameDesignManager.Instance.GetDevelopCost(develop.designID);
	int graphicsCost = GameGraphicsManager.Instance.GetDevelopCost(develop.graphicsID);
	int soundCost = GameSoundManager.Instance.GetDevelopCost(develop.soundID);
	int aiCost = GameAiManager.Instance.GetDevelopCost(develop.aiID);

	costAll += GameGenreManager.Instance.GetDevelopCost(develop.genreID) + GameScopeManager.Instance.GetDevelopCost(develop.scopeID) + GameThemeManager.Instance.GetDevelopCost(develop.themeID) + Singleton<GamePlatformManager>.Instance.GetDevelopCost(develop.platFormID);

	if (FreeSkill != null) {
		switch (FreeSkill.type) {
		case GameSKillType.Story:
			if (FreeSkill.id == develop.storyID) {
				storyCost = 0;
			}
			break;
		case GameSKillType.Engine:
			if (FreeSkill.id == develop.engineID) {
				engineCost = 0;
			}
			break;
		case GameSKillType.Design:
			if (FreeSkill.id == develop.designID) {
				designCost = 0;
			}
			break;
		case GameSKillType.Graphics:
			if (FreeSkill.id == develop.graphicsID) {
				graphicsCost = 0;
			}
			break;
		case GameSKillType.Sound:
			if (FreeSkill.id == develop.soundID) {
				soundCost = 0;
			}
			break;
		case GameSKillType.AI:
			if (FreeSkill.id == develop.aiID) {
				aiCost = 0;
			}
			break;
		}
	}

	costAll += storyCost + engineCost + designCost + graphicsCost + soundCost + aiCost;
	txtCost.text = Tools.FormatMoney(costAll, 0, false);

	// Stored on the record so DevelopCost and StartDevelop see the same figure as txtCost.
	develop.developCost = costAll;
}

public int DevelopCost {
	get {
		return develop.developCost;
	}
}

/// <summary>
/// Fires the Animator trigger "Show", which the controller must define.
/// </summary>
public void ShowFromHide() {
	GetComponent<Animator>().SetTrigger("Show");
}

}
