using UnityEngine;

/// <summary>
/// 技能数据
/// </summary>
public class SkillData
{
    public GameSKillType type;
    public string name;
}
