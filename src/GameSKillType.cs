/// <summary>
/// 游戏技能类型
/// The values index GameSkillManager.skilList and GetSkillDataList, and are saved as int; None means no type.
/// </summary>
public enum GameSKillType
{
    AI = 0,
    Design = 1,
    Engine = 2,
    Genre = 3,
    Graphics = 4,
    Scope = 5,
    Sound = 6,
    Story = 7,
    Theme = 8,
    None = 9,
}
