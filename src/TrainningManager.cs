/*
 * Owns the lesson catalog and the single running training. ReadConfig builds the catalog on Start.
 * StartTrainning deducts the lesson's cost, stores a TrainningInfo in PlayerData and shows a
 * progress dialog. Each game-time second adds one to trainTime and writes the info back to
 * PlayerData; at TrainningTime the training is finished through PlayerData. On Start, a saved
 * training is either resumed or finished at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainningManager : Singleton<TrainningManager>
{
    /// <summary>
    /// Catalog keyed by lesson id; it is set only by ReadConfig.
    /// </summary>
    public Dictionary<int, TrainLesson> trainDict { get; private set; }

    /// <summary>
    /// Number of onSecondUpdate ticks a training lasts.
    /// </summary>
    public readonly int TrainningTime = 16;
    public bool isTrainning { get; private set; }

    /// <summary>
    /// Local reference to the running training. It is null when none runs, and the same object is
    /// stored in PlayerData.CurTrainningInfo.
    /// </summary>
    PlayerData.TrainningInfo TrainningInfo;

    void Start()
    {
        name = "TrainningManager";
        ReadConfig();
        // The listener is added before CheckIsTranning, so a resumed training keeps counting from
        // the next tick.
        Singleton<GameTimeLoop>.Instance.onSecondUpdate.AddListener(UpdateSecond);
        CheckIsTranning();
    }


    void ReadConfig()
    {
        trainDict = new Dictionary<int, TrainLesson>();
        // Each of the three types has three levels, with gains of 2, 4 and 6 and costs rising from
        // 500000 money and 20 SC to 1500000 and 100. Ids must be unique, because Dictionary.Add
        // throws on a duplicate key. Id 10 has type Money, so the Code, Art and Design lists never
        // include it.
        List<TrainLesson> trains = new List<TrainLesson> {
            new TrainLesson(){id = 1, purchaseId=0, name = "游戏编程教学", level = 1, mType = TrainType.Code, nameEn = "Game programming teaching",
                codeAbUp = 2, designAbUp = 0, artAbUp = 0,
                costMoney = 500000, costSC = 20,desc ="编程能力+", descEn="Programming ability +"},
            new TrainLesson(){id = 2, purchaseId=0, name = "编程实践大赛", level = 2, mType = TrainType.Code, nameEn= "Programming practice contest",
                codeAbUp = 4, designAbUp = 0, artAbUp = 0,
                costMoney = 1000000, costSC = 50,desc ="编程能力+", descEn="Programming ability +"},
            new TrainLesson(){id = 3, purchaseId=0, name = "技术专家进阶", level = 3, mType = TrainType.Code, nameEn = "Advanced technical expert",
                codeAbUp = 6, designAbUp = 0, artAbUp = 0,
                costMoney = 1500000, costSC = 100,desc ="编程能力+", descEn="Programming ability +"},
            new TrainLesson(){id = 4, purchaseId=0, name = "美术设计教学", level = 1, mType = TrainType.Art, nameEn= "Art design teaching",
                codeAbUp = 0, designAbUp = 0, artAbUp = 2,
                costMoney = 500000, costSC = 20,desc ="美术设计能力+", descEn="Art design ability +"},
            new TrainLesson(){id = 5, purchaseId=0, name = "美术设计大赛", level = 2, mType = TrainType.Art, nameEn="Art Design Competition",
                codeAbUp = 0, designAbUp = 0, artAbUp = 4,
                costMoney = 1000000, costSC = 50,desc ="美术设计能力+", descEn="Art design ability +"},
            new TrainLesson(){id = 6, purchaseId=0, name = "设计专家进阶", level = 3, mType = TrainType.Art, nameEn="Advanced design expert",
                codeAbUp = 0, designAbUp = 0, artAbUp = 6,
                costMoney = 1500000, costSC = 100,desc ="美术设计能力+", descEn="Art design ability +"},
            new TrainLesson(){id = 7, purchaseId=0, name = "产品设计教学", level = 1, mType = TrainType.Design, nameEn="Product design teaching",
                codeAbUp = 0, designAbUp = 2, artAbUp = 0,
                costMoney = 500000, costSC = 20,desc ="产品设计能力+", descEn="Product design capability +"},
            new TrainLesson(){id = 8, purchaseId=0, name = "产品设计大赛", level = 2, mType = TrainType.Design, nameEn="Product design competition",
                codeAbUp = 0, designAbUp = 4, artAbUp = 0,
                costMoney = 1000000, costSC = 50,desc ="产品设计能力+", descEn="Product design capability +"},
            new TrainLesson(){id = 9, purchaseId=0, name = "产品设计专家进阶", level = 3, mType = TrainType.Design, nameEn="Product design expert advanced",
                codeAbUp = 0, designAbUp = 6, artAbUp = 0,
                costMoney = 1500000, costSC = 100,desc ="产品设计能力+", descEn="Product design capability +"},
            new TrainLesson(){id = 10, purchaseId=1, name = "创新设计课程", level = 0, mType = TrainType.Money, nameEn="Innovative design course",
                codeAbUp = 5, designAbUp = 5, artAbUp = 5,
                costMoney = 30, costSC = 30,desc ="全体员工编程能力 +5\n全体员工美术设计能力+5\n全体员工产品设计能力+5", descEn = string.Empty},
        };

        foreach (TrainLesson item in trains)
        {
            trainDict.Add(item.id, item);
        }
    }

    public TrainLesson GetTrainInfo(int id)
    {
        // Throws KeyNotFoundException for an unknown id.
        return trainDict[id];
    }

    /// <summary>
    /// Returns a new list in the dictionary's enumeration order; the list is empty for a type with
    /// no lessons.
    /// </summary>
    public List<TrainLesson> GetListWithType(TrainType type)
    {
        List<TrainLesson> infos = new List<TrainLesson>();

        foreach (var item in trainDict)
        {
            if (item.Value.mType == type)
            {
                infos.Add(item.Value);
            }
        }

        return infos;
    }

    public string GetTypeName(TrainType type)
    {
        string name = string.Empty;
        // Both arrays are indexed by the type's integer value, so their order must match the
        // TrainType values.
        string[] namesCN = { "编程课程", "美术设计课程", "产品设计课程", "创新设计课程" };
        string[] namesEN = { "Programming Course", "Art Design Course", "Product Design Course", "Innovative Design Course" };
        name = Singleton<ConfigSaveFile>.Instance.IsChinese ? namesCN[(int)type] : namesEN[(int)type];
        return name;
    }

    /// <summary>
    /// Balance checks happen before this call, in DialogTranning.SelectLesson; here the cost is
    /// simply deducted. The progress dialog starts at 0 of TrainningTime.
    /// </summary>
    public void StartTrainning(int stuffID, TrainLesson info)
    {
        TrainningInfo = new PlayerData.TrainningInfo()
        {
            trainID = info.id,
            stuffID = stuffID,
            trainTime = 0
        };

        //start trainning
        Singleton<PlayerData>.Instance.MinusPlayerMoney(info.costMoney);
        Singleton<PlayerData>.Instance.MinusSCPoint(info.costSC);
        Singleton<PlayerData>.Instance.CurTrainningInfo = TrainningInfo;
        isTrainning = true;
        Singleton<DialogManager>.Instance.ShowProcessing(ProcessingType.Trainning, 0f, TrainningTime);
    }

    /// <summary>
    /// Reads the saved training. If its trainTime has already reached TrainningTime, it is finished
    /// at once and no dialog appears; otherwise the progress dialog reopens at the saved time, for
    /// example 10 of 16.
    /// </summary>
    void CheckIsTranning()
    {
        TrainningInfo = Singleton<PlayerData>.Instance.CurTrainningInfo;
        isTrainning = !(TrainningInfo == null);

        if (isTrainning)
        {
            CheckIsFinish();
            //current is not finish
            if (isTrainning)
            {
                Singleton<DialogManager>.Instance.ShowProcessing(ProcessingType.Trainning, TrainningInfo.trainTime, TrainningTime);
            }
        }
    }

    /// <summary>
    /// 检查是否训练完成
    /// </summary>
    void CheckIsFinish()
    {
        if (TrainningInfo.trainTime >= TrainningTime)
        {
            FinishTrainning();
        }
    }

    /// <summary>
    /// 训练完成，增加员工能力
    /// </summary>
    void FinishTrainning()
    {
        isTrainning = false;
        TrainningInfo = null;
        Singleton<PlayerData>.Instance.FinishCurTrainning();
    }

    /// <summary>
    /// Starting from trainTime 0, the sixteenth tick makes it 16, which meets TrainningTime and
    /// finishes the training. Writing the info back on each tick keeps the saved progress current.
    /// </summary>
    void UpdateSecond(GameTimeLoop.FormatTime time)
    {
        if (isTrainning)
        {
            TrainningInfo.trainTime++;
            //update data
            Singleton<PlayerData>.Instance.CurTrainningInfo = TrainningInfo;
            //check finish trainning
            CheckIsFinish();
        }
    }

}

public class TrainLesson
{
    public int id;
    public int purchaseId;
    public int level;
    public TrainType mType;
    public string name;
    /// <summary>
    /// Name and Desc pick the Chinese or English field on each read.
    /// </summary>
    public string Name
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? name : nameEn;
        }
    }
    public string nameEn;
    public int codeAbUp;
    public int designAbUp;
    public int artAbUp;
    public int costMoney;
    public int costSC;
    public string desc;
    public string Desc
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? desc : descEn;
        }
    }
    public string descEn;
    /// <summary>
    /// Wraps the gain that matches mType in a rich-text color tag and leaves {0} for the caller to
    /// fill with a hex color; a Money lesson keeps a gain of 0. For example, a Code lesson with
    /// codeAbUp 4 gives "&lt;color=#{0}&gt;4&lt;/color&gt;".
    /// </summary>
    public string ColorDesc
    {
        get
        {
            int ability = 0;
            switch (mType)
            {
                case TrainType.Code:
                    ability = codeAbUp;
                    break;
                case TrainType.Design:
                    ability = designAbUp;
                    break;
                case TrainType.Art:
                    ability = artAbUp;
                    break;
            }
            return "<color=#{0}>" + ability + "</color>";
        }
    }
}
