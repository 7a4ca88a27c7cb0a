/// <summary>
/// Skills carry an ID, Chinese and English names and cost figures; Name returns one of the two
/// names according to the save file's language setting on every read.
/// </summary>
public class Skill
{
    public int id;
    public string name;    // 名称
    public string nameEN;
    public int costMoney;
    public int costSC;
    public int costTime;
    public int plusTime;
    public float additionFactor;
    public int useMoney;
    //只读 是否显示中文
    public string Name
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEN;
        }
    }
}
