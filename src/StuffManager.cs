/*
 * Scene singleton holding the staff portrait and firing sprite arrays, plus the localized label
 * and description strings used by the result card. Each icon lookup returns null when the index is
 * past the end of its array.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StuffManager : Singleton<StuffManager>
{
    [SerializeField]
    Sprite[] HeadIcons;

    [SerializeField]
    Sprite[] FireIcons;

    public const string SalaryCN = "月薪";
    public const string SalaryEN = "Salary";
    public const string CodeAbCN = "编程能力";
    public const string CodeAbEN = "Program";
    public const string DesignAbCN = "产品设计";
    public const string DesignAbEN = "Product";
    public const string ArtAbCN = "美术设计";
    public const string ArtAbEN = "Art";
    /// <summary>
    /// Each line explains what one ability affects; StuffResult shows it under the stats.
    /// </summary>
    public const string DescCN = "员工的综合能力值会影响研制游戏的销售收益。\n员工的编程能力值会影响研制游戏的速度。\n员工的产品、美术设计能力值会影响研制游戏的缺陷和BUG数量。";
    public const string DescEN = "The overall ability value of the employee will affect the sales revenue of the game.\nThe value of the programmer's programming ability will affect the speed of developing games.\nThe value of the employee's product and art design ability will affect the defects of the game and the number of bugs.";

    void Start()
    {
        // Renames the scene object so it has a fixed name at runtime.
        name = "StuffManager";
    }

    public Sprite GetHeadIcon(int index)
    {
        if (HeadIcons.Length> index)
        {
            return HeadIcons[index];
        }
        return null;
    }

    public Sprite GetFireIcon(int index)
    {
        if (FireIcons.Length > index)
        {
            return FireIcons[index];
        }
        return null;
    }
}
