/*
 * Holds the player's research progress in one lazily created instance: a per-field level list
 * indexed by the skill type's numeric value, plus id lists of unlocked themes and genres.
 * CreateDefaultSkillList or UpdateSkillList(vs) must run before any level lookup, because the
 * level list starts out null. IsSkillUnlock, GetUnlockSKillWithType and GetAllSkillWithType read
 * these lists together with the per-field managers' skill tables. Research runs in two steps:
 * StartResearchSkill records the item in PlayerData and charges its costs, and FinishThemeOGenre
 * later records a finished theme or genre. StartFreeCheck occasionally offers a free item taken
 * from the skills unlocked most recently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSkillManager
{
	/// <summary>
	/// Private so that the only instance comes from Instance; the theme and genre lists start
	/// empty, while the level list stays null.
	/// </summary>
	private GameSkillManager()
	{
		UnlockTheme = new List<int>();
		UnlockGenre = new List<int>();
	}
	
	/// <summary>
	/// Level per field, stored at the position equal to the skill type's numeric value;
	/// IsSkillUnlock treats a level as the highest unlocked skill id.
	/// </summary>
	public List<int> skilList { get; private set; }
	public List<int> UnlockTheme { get; private set; }
	public List<int> UnlockGenre { get; private set; }
	
	private static GameSkillManager instance;

	public static GameSkillManager Instance
	{
		get
		{
			// Created on first access and then reused for the rest of the run.
			if (instance == null) instance = new GameSkillManager();
			return instance;
		}

	}
	/// <summary>
	/// Result of StartFreeCheck: the field and the id of the skill offered for free.
	/// </summary>
	public class FreeSkill
	{
		public GameSKillType type;
		public int id;
	}
	/// <summary>
	/// Returns null most of the time; otherwise picks a field whose level has reached
	/// ConstantData.FREE_SKILL_LINE, then one of the last few skills in that field's unlocked list,
	/// so the offer stays near the player's current progress.
	/// </summary>
	public FreeSkill StartFreeCheck()
	{
		// Range(0, 100) yields 0 to 99, and only 0 to 25 pass, so an offer is attempted 26% of the
		// time.
		if (UnityEngine.Random.Range(0, 100) > 25)
			return null;

		List<GameSKillType> list = new List<GameSKillType>() { GameSKillType.Story, GameSKillType.Engine, GameSKillType.Design, GameSKillType.Graphics, GameSKillType.Sound, GameSKillType.AI };
		// Walking backwards keeps the remaining indices valid while RemoveAt shrinks the list.
		for (int i = list.Count - 1; i >= 0; i--)
		{
			if (GetSkillLevelWithType(list[i]) < ConstantData.FREE_SKILL_LINE)
				list.RemoveAt(i);
		}

		if (list.Count == 0)
			return null;
		GameSKillType type = GameSKillType.None;
		type = list[UnityEngine.Random.Range(0, list.Count)];
		List<Skill> clist = GetUnlockSKillWithType(type);
		int resultId = 0;
		if (clist.Count <= 4)//4步以内，只出2个
		{
			// Values 41 to 99 pick the last skill (59%) and 0 to 40 the second last (41%); with 4
			// skills that is index 3 or 2.
			bool l2 = UnityEngine.Random.Range(0, 100) > 40;
			resultId = clist[l2 ? clist.Count - 1 : clist.Count - 2].id;
		}
		else
		{
			// Three bands over 0 to 99; with 7 skills the chosen index is 4, 5 or 6.
			int l = UnityEngine.Random.Range(0, 100);
			int index = 0;
			if (l < 20) index = clist.Count - 3;//20%
			else if (l < 55) index = clist.Count - 2;//35%
			else index = clist.Count - 1;//45%
			resultId = clist[index].id;
		}
		var result = new FreeSkill() { type = type, id = resultId};
		Debug.Log("Triggle free type:" + result.type + " id:" + result.id);
		return result;
	}
	/// <summary>
	/// Resets progress to the starting state: each field's level becomes the number of skills its
	/// manager reports for level 0, in the order AI, Design, Engine, Genre, Graphics, Scope, Sound,
	/// Story, Theme. GetSkillLevelWithType reads this list by the type's numeric value, so this
	/// order has to match the enum.
	/// </summary>
	public List<int> CreateDefaultSkillList()
	{
		List<int> list = new List<int>();
		list.Add(GameAiManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameDesignManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameEngineManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameGenreManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameGraphicsManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameScopeManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameSoundManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameStoryManager.Instance.GetUnlockSkill(0).Count);
		list.Add(GameThemeManager.Instance.GetUnlockSkill(0).Count);
		skilList = list;
		// Theme and genre unlocks are rebuilt from the level-0 items, and any earlier ids are
		// discarded.
		UnlockGenre = new List<int>();
		UnlockTheme = new List<int>();
		foreach (var genre in GameGenreManager.Instance.GetUnlockSkill(0))
		{
			UnlockGenre.Add(genre.id);
		}
		foreach (var theme in GameThemeManager.Instance.GetUnlockSkill(0))
		{
			UnlockTheme.Add(theme.id);
		}
		return skilList;
	}
	public void UpdateSkillList()
	{
		// Loads only the theme and genre unlocks from PlayerData; the level list is set separately
		// through the overload.
		UnlockTheme = Singleton<PlayerData>.Instance.UnlockTheme;
		UnlockGenre = Singleton<PlayerData>.Instance.UnlockGenre;
	}
	public void UpdateSkillList(List<int> vs)
	{
		skilList = vs;
	}
	public int GetSkillLevelWithType(GameSKillType type)
	{
		// Throws if skilList is still null or the type's value lies past the end of the list.
		return skilList[(int)type];
	}
	public bool IsSkillUnlock(GameSKillType type, Skill info)
	{
		if (type == GameSKillType.Theme)
		{
			return UnlockTheme.Contains(info.id);
		}
		else if (type == GameSKillType.Genre)
		{
			return UnlockGenre.Contains(info.id);
		}
		else
		{
			int level = GetSkillLevelWithType(type);
			// Any skill with zero money cost also counts as unlocked whatever the level; for
			// example, level 2 unlocks ids up to 2 plus every free skill.
			return info.id <= level || info.costMoney == 0;
		}
	}
	/// <summary>
	/// Copies the skills that the field's manager reports as unlocked at the current level into a
	/// new list; an unmatched type yields an empty list.
	/// </summary>
	public List<Skill> GetUnlockSKillWithType(GameSKillType type)
	{
		List<Skill> l = new List<Skill>();
		int v = GetSkillLevelWithType(type);
		switch (type)
		{
			case GameSKillType.AI:
				var aiList = GameAiManager.Instance.GetUnlockSkill(v);
				foreach (var item in aiList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Design:
				var designList = GameDesignManager.Instance.GetUnlockSkill(v);
				foreach (var item in designList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Engine:
				var engineList = GameEngineManager.Instance.GetUnlockSkill(v);
				foreach (var item in engineList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Genre:
				var genreList = GameGenreManager.Instance.GetUnlockSkill(v);
				foreach (var item in genreList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Graphics:
				var graphicsList = GameGraphicsManager.Instance.GetUnlockSkill(v);
				foreach (var item in graphicsList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Scope:
				var scopeList = GameScopeManager.Instance.GetUnlockSkill(v);
				foreach (var item in scopeList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Sound:
				var soundList = GameSoundManager.Instance.GetUnlockSkill(v);
				foreach (var item in soundList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Story:
				var storyList = GameStoryManager.Instance.GetUnlockSkill(v);
				foreach (var item in storyList)
				{
					l.Add(item);
				}
				break;
			case GameSKillType.Theme:
				var themeList = GameThemeManager.Instance.GetUnlockSkill(v);
				foreach (var item in themeList)
				{
					l.Add(item);
				}
				break;
			default:
				break;
		}
		return l;
	}
	//用于生成临时科技树
	public List<Skill> GetAllSkillWithType(GameSKillType type, bool isSelect = false)
	{
		List<Skill> l = new List<Skill>();
		switch (type)
		{
			case GameSKillType.AI:
				var aiList = GameAiManager.Instance.aiDict;
				foreach (var item in aiList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Design:
				var designList = GameDesignManager.Instance.designDict;
				foreach (var item in designList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Engine:
				var engineList = GameEngineManager.Instance.engineDict;
				foreach (var item in engineList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Genre:
				var genreList = GameGenreManager.Instance.genreDict;
				foreach (var item in genreList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Graphics:
				var graphicsList = GameGraphicsManager.Instance.graphicsDict;
				foreach (var item in graphicsList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Scope:
				var scopeList = GameScopeManager.Instance.scopeDict;
				foreach (var item in scopeList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Sound:
				var soundList = GameSoundManager.Instance.soundDict;
				foreach (var item in soundList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Story:
				var storyList = GameStoryManager.Instance.storyDict;
				foreach (var item in storyList)
				{
					l.Add(item.Value);
				}
				break;
			case GameSKillType.Theme:
				var themeList = GameThemeManager.Instance.themeDict;
				foreach (var item in themeList)
				{
					l.Add(item.Value);
				}
				break;
			default:
				break;
		}

		if (isSelect && type != GameSKillType.Scope)//类型以及风格数据固定5行
		{
			// Theme and genre keep every unlocked item plus the first five locked ones in
			// dictionary order; for example, 3 unlocked and 10 locked themes give 8 entries.
			if (type == GameSKillType.Theme)
			{
				int l2 = 0;
				List<Skill> tempList = new List<Skill>();
				foreach (var item in l)
				{
					if (UnlockTheme.Contains(item.id))
					{
						tempList.Add(item);
					}
					else
					{
						if (l2 < 5)
						{
							l2++;
							tempList.Add(item);
						}
					}

				}
				return tempList;
			}
			else if (type == GameSKillType.Genre)
			{
				int l2 = 0;
				List<Skill> tempList = new List<Skill>();
				foreach (var item in l)
				{
					if (UnlockGenre.Contains(item.id))
					{
						tempList.Add(item);
					}
					else
					{
						if (l2 < 5)
						{
							l2++;
							tempList.Add(item);
						}
					}
				}
				return tempList;
			}
			else
			{
				// Other fields show everything up to two ids past the current level, so level 3
				// keeps ids up to 5.
				int l2 = GetSkillLevelWithType(type);
				List<Skill> tempList = new List<Skill>();
				foreach (var item in l)
				{
					if (item.id <= l2 + 2)
					{
						tempList.Add(item);
					}
				}
				return tempList;
			}

		}
		// Without isSelect, or for Scope, every item of the field is returned.
		return l;
	}
	/// <summary>
	/// Builds a new list on every call, with names in Chinese or English according to the saved
	/// setting; GetSkillName indexes it by the type's numeric value, so the entries follow the same
	/// order as CreateDefaultSkillList.
	/// </summary>
	public List<SkillData> GetSkillDataList()
	{
		bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
		List<SkillData> dataList = new List<SkillData>()
			{new SkillData(){name=isChinese?"AI":"AI",type=GameSKillType.AI },
			 new SkillData(){name=isChinese?"游戏设计":"Game Design",type=GameSKillType.Design},
			 new SkillData(){name=isChinese?"游戏引擎":"Game Engine",type=GameSKillType.Engine},
			 new SkillData(){name=isChinese?"游戏类型":"Game Type",type=GameSKillType.Genre},
			 new SkillData(){name=isChinese?"游戏动画":"Game Animation",type=GameSKillType.Graphics},
			 new SkillData(){name=isChinese?"游戏规模":"Game Scale",type=GameSKillType.Scope},
			 new SkillData(){name=isChinese?"游戏音效":"Game Sound",type=GameSKillType.Sound},
			 new SkillData(){name=isChinese?"游戏剧情":"Game Plotline",type=GameSKillType.Story},
			 new SkillData(){name=isChinese?"游戏主题":"Game Theme",type=GameSKillType.Theme},
			};
		return dataList;
	}
	public string GetSkillName(GameSKillType type)
	{
		var dataList = GetSkillDataList();
		return dataList[(int)type].name;
	}

	/// <summary>
	/// Only themes and genres are recorded here; other research types leave these lists unchanged.
	/// The updated list is assigned back to PlayerData so that it stays with the player's data.
	/// </summary>
	public void FinishThemeOGenre(PlayerData.ResearchInfo info)
	{
		if (info.type == GameSKillType.Theme)
		{
			UnlockTheme.Add(info.id);
			Singleton<PlayerData>.Instance.UnlockTheme = UnlockTheme;
		}
		else if (info.type == GameSKillType.Genre)
		{
			UnlockGenre.Add(info.id);
			Singleton<PlayerData>.Instance.UnlockGenre = UnlockGenre;
		}
	}
	/// <summary>
	/// Money and research points are deducted when research starts, not when it finishes, and the
	/// new entry replaces any current research info in PlayerData.
	/// </summary>
	public void StartResearchSkill(GameSKillType type, Skill info)
	{
		Singleton<PlayerData>.Instance.CurResearchInfo = new PlayerData.ResearchInfo() { type = type, id = info.id };
		Singleton<PlayerData>.Instance.MinusPlayerMoney(info.costMoney);
		Singleton<PlayerData>.Instance.MinusSCPoint(info.costSC);
	}
	public Skill GetResearchingSkillInfo()
	{
		PlayerData.ResearchInfo info = Singleton<PlayerData>.Instance.CurResearchInfo;
		// Null means no research is in progress.
		if (info == null) return null;
		return GetVerySkillInfo(info.type, info.id);
	}
	public Skill GetVerySkillInfo(GameSKillType type, int id)
	{
		// A type that matches no case returns this fresh empty Skill rather than null.
		Skill skill = new Skill();
		switch (type)
		{
			case GameSKillType.AI:
				skill = GameAiManager.Instance.aiDict[id];
				break;
			case GameSKillType.Design:
				skill = GameDesignManager.Instance.designDict[id];
				break;
			case GameSKillType.Engine:
				skill = GameEngineManager.Instance.engineDict[id];
				break;
			case GameSKillType.Genre:
				skill = GameGenreManager.Instance.genreDict[id];
				break;
			case GameSKillType.Graphics:
				skill = GameGraphicsManager.Instance.graphicsDict[id];
				break;
			case GameSKillType.Scope:
				skill = GameScopeManager.Instance.scopeDict[id];
				break;
			case GameSKillType.Sound:
				skill = GameSoundManager.Instance.soundDict[id];
				break;
			case GameSKillType.Story:
				skill = GameStoryManager.Instance.storyDict[id];
				break;
			case GameSKillType.Theme:
				skill = GameThemeManager.Instance.themeDict[id];
				break;
			default:
				break;
		}
		return skill;
	}
}
