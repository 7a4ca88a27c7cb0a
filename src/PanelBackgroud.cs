/*
 * Shows the office scenario matching the player's workPlaceID and passes employee and model calls
 * to it; UpdateWorkPlace must run before the other members, since they all read CurrentScenario.
 */
using UnityEngine;

/// <summary>
/// 办公室背景：每个办公地点一个场景，显示当前的那个
/// </summary>
public class PanelBackgroud : Singleton<PanelBackgroud>
{
    [SerializeField]
    public Character PlayerMale;
    [SerializeField]
    public Character PlayerFemale;
    /// <summary>
    /// 按办公地点ID排列的场景
    /// </summary>
    [SerializeField]
    private Scenario[] Scenarios;

    private Scenario CurrentScenario;

    public Transform ImgModel
    {
        get { return CurrentScenario.ImgModel.transform; }
    }

    void Start()
    {
        UpdateWorkPlace();
    }

    public void UpdateWorkPlace()
    {
        int id = Singleton<PlayerData>.Instance.CurrentData.workPlaceID;
        for (int i = 0; i < Scenarios.Length; i++)
        {
            // IDs are 1-based: workPlaceID 2 shows Scenarios[1] and hides the rest; an ID of 0 or
            // past the array hides all, and the next line throws.
            Scenarios[i].gameObject.SetActive(i == id - 1);
        }
        CurrentScenario = Scenarios[id - 1];
    }

    public int AddStuff(Stuff stuff)
    {
        return CurrentScenario.AddEmployee(stuff);
    }

    public void RemoveStuff(Stuff stuff)
    {
        CurrentScenario.RemoveEmployee(stuff);
    }

    public void ClearImgModel()
    {
        CurrentScenario.ClearModel();
    }

    public void OnArchievementUnlock()
    {
        CurrentScenario.InitModel();
    }
}
