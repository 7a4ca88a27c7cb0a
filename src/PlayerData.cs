/*
 * Holds the active save slot as one PlayerFile, which InitWithID either fills with defaults or
 * reads from JSON, and routes gameplay state changes through this singleton's methods and
 * properties. Several fields hold compound data as delimited strings that properties parse on each
 * get and rebuild on each set. Mutators call SavePlayerFile, but only the repeating
 * AutoSavePlayerFile passes isAuto, so disk writes happen once a second while this object lives.
 * InitWithID has to run before Start, because Start reads CurrentData. Money, SC and fan changes
 * are broadcast through the three UnityEvent fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerData : Singleton<PlayerData> {

    [SerializeField]
    private GameObject[] PlayerManagers;

    /// <summary>
    /// Stays -1 until InitWithID assigns the slot index, which GetPlayerPath turns into the save
    /// file name.
    /// </summary>
    private int PlayerID = -1;

    /// <summary>
    /// Null until InitWithID; every accessor below dereferences it.
    /// </summary>
    public PlayerFile CurrentData { get; private set; }

    public MoneyChangeEvent onMoneyChange;
    public SCPointChangeEvent onSCPointChange;
    /// <summary>
    /// Reuses the money event type to carry the fan count after each fan change.
    /// </summary>
    public MoneyChangeEvent onFansChange;


    /// <summary>
    /// PlayerFileManager calls InitWithID right after Instantiate, before Unity runs Start, so
    /// CurrentData is set here. This lets the default rank be filled for new files, whose rankFame
    /// is empty, and for loaded files that lack one.
    /// </summary>
    private void Start()
    {
        name = "PlayerData";
        foreach (GameObject obj in PlayerManagers)
        {
            // Each manager prefab is spawned as a child, so it is destroyed together with this
            // object.
            Instantiate(obj, transform);
        }
        if(string.IsNullOrEmpty(CurrentData.rankFame))
            CurrentData.rankFame = Singleton<RankManager>.Instance.CreateDefaultRank();

        // The first autosave comes one second after Start and then repeats every second until this
        // object is destroyed.
        InvokeRepeating("AutoSavePlayerFile", 1, 1);
    }

    /// <summary>
    /// Creates defaults when no save exists for the slot and otherwise loads the JSON. In both
    /// cases the game clock then starts from the stored currentTime. playerName, comName and isMale
    /// are only used for a new file.
    /// </summary>
    public void InitWithID(int playerID,string playerName,string comName,bool isMale)
    {
        PlayerID = playerID;
        string SaveFilePath = GetPlayerPath(playerID);
        if (!Tools.IsFileExist(SaveFilePath))
        {
            CurrentData = new PlayerFile
            {
                isMale = isMale,
                name = playerName,
                companyName = comName,
                currentTime = ConstantData.DEFAULT_TIME,
                currentMoney = ConstantData.DEFAULT_MONEY,
                currentSC = ConstantData.DEFAULT_SC,
                currentFan = ConstantData.DEFAULT_FAN,
                workPlaceID = ConstantData.DEFAULT_WP,
                skilList = GameSkillManager.Instance.CreateDefaultSkillList(),
                unlockPlatform = string.Empty,
                unlockTheme = string.Empty,
                unlockGenre = string.Empty,
                stuffList = new List<Stuff>(), 
                CurrentFindStuff = null,
                CurResearchSkill = string.Empty,
                CurTrainning = string.Empty,
                leftFreeDrawTime = ConstantData.MAX_FREE_DRAW_STUFF_TIME,
                lastPlayTime = Tools.GetCurrentTimeStamp(),
                HeadHunterTime = 0,
                CurrentDevGame = null,
                CurrentDevGameTime = 0,
                CurrentSaleGame = string.Empty,
                CumulativeIncom = 0,
                CurMonthIncome = 0,
                GoodGameCount = 0,
                CurrentTrendID = 0,
                TrendRemainTime = 0,
                CurrentPopular = 0,
                PopularRemainTime = 0,
                CurrentIndustyTrend = 0,
                YearOfIndustyTrend = 0,
                MarketRelate = string.Empty,
                historyStrs = new List<string>(),
                unlockArchieve = new List<int>(),
                isUnlockTrainning = false,
                TutorialStep = 0,
                BankruptTime = 0,
                CurrentLoan = string.Empty,
                LastNews = string.Empty,
                isBreak = false,
                fame = 0,
                rankFame = string.Empty,
                isDead = false,
                betRelate = string.Empty,
                lotteryRelate = string.Empty,
                boostCardLeftTime = 0,
                doubleCardLeftTime = 0,
                ArchievementRelate = string.Empty,
                isCheat = false
                
            };
            // These setters turn the skill manager's lists into the unlockTheme and unlockGenre
            // strings, replacing the empty defaults above. They do not save by themselves.
            UnlockTheme = GameSkillManager.Instance.UnlockTheme;
            UnlockGenre = GameSkillManager.Instance.UnlockGenre;

        }
        else
        {
            string content = Tools.ReadFile(SaveFilePath,true);
            CurrentData = JsonUtility.FromJson<PlayerFile>(content);
            
            //讀檔要把國外技能新檔案讀一遍
            GameSkillManager.Instance.UpdateSkillList();
            // The saved skill list is pushed into the skill manager after the manager's own
            // refresh.
            GameSkillManager.Instance.UpdateSkillList(CurrentData.skilList);
        }

        // Game time resumes from the value captured by the last autosave.
        Singleton<GameTimeLoop>.Instance.StartWithTime(CurrentData.currentTime);

        //至少等一禎的時間 確保物件都建立完成
        
        StartCoroutine(SaveFileWithTime());
    }
    IEnumerator SaveFileWithTime()
    {
        yield return new WaitForSeconds(0.1f);
        SavePlayerFile();
    }
    /// <summary>
    /// For example, slot 3 gives persistentDataPath + "/" + JSON_PLAYER_PATH + "3.json".
    /// </summary>
    string GetPlayerPath(int index)
    {
        return Application.persistentDataPath+"/"+ConstantData.JSON_PLAYER_PATH+index+".json";
    }
    /// <summary>
    /// Writes only when isAuto is true; every other call returns at once. An auto write first syncs
    /// the skill list and rolls the daily counters if the real-world day changed since
    /// lastPlayTime. It then stamps game time and lastPlayTime before writing indented JSON.
    /// </summary>
    void SavePlayerFile(bool isAuto=false)
    {
        if (!isAuto)
        {
            return;
        }
        GameSkillManager.Instance.UpdateSkillList(CurrentData.skilList);
        // Checked before lastPlayTime is overwritten below, since the day change is detected
        // against the previous timestamp.
        if (Tools.isAnotherDay(CurrentData.lastPlayTime))
        {
            SetAnotherDay();
        }
        CurrentData.currentTime = Singleton<GameTimeLoop>.Instance.CurrentTimeInInt;
        CurrentData.lastPlayTime= Tools.GetCurrentTimeStamp();

        string SaveFilePath = GetPlayerPath(PlayerID);
        string content = JsonUtility.ToJson(CurrentData,true);
        Tools.SaveFile(SaveFilePath, content);
    }
    void AutoSavePlayerFile()
    {
        
        SavePlayerFile(true);
    }
    /// <summary>
    /// Daily reset: free draws return to the maximum and the head-hunt count to zero. The betting,
    /// lottery and Liverpoor managers each return their new string state, which is stored here.
    /// </summary>
    void SetAnotherDay()
    {
        CurrentData.leftFreeDrawTime = ConstantData.MAX_FREE_DRAW_STUFF_TIME;
        CurrentData.HeadHunterTime = 0;
        CurrentData.betRelate= Singleton<BettingManager>.Instance.ResetPosition();
        CurrentData.lotteryRelate= Singleton<LotteryManager>.Instance.ResetLeftTime();
        CurrentData.LiverRelate = Singleton<LiverpoorManager>.Instance.ResetLeftTime();
    }

   



    /// <summary>
    /// 基本金錢操作
    /// </summary>
    public void AddPlayerMoney(int money)
    {
        CurrentData.currentMoney += money;
        onMoneyChange.Invoke(CurrentData.currentMoney);
        Singleton<PanelSales>.Instance.OnFinacialUpdate(money);
        SavePlayerFile();
    }
    /// <summary>
    /// Money may go below zero. Crossing BANKRUPT_MONEY_LINE sets isBreak, counts one bankruptcy
    /// and shows the dialog once. Further losses do nothing more until Relive clears isBreak.
    /// </summary>
    public void MinusPlayerMoney(int money)
    {
        CurrentData.currentMoney -= money;

        if(CurrentData.currentMoney< ConstantData.BANKRUPT_MONEY_LINE && !CurrentData.isBreak)
        {
            CurrentData.isBreak = true;
            Bankrupting();
            //開啟破產視窗
            Singleton<DialogManager>.Instance.ShowBankrupt();
            //標記為已破產狀態
        }

        onMoneyChange.Invoke(CurrentData.currentMoney);
        // The sales panel receives the change as a negative amount.
        Singleton<PanelSales>.Instance.OnFinacialUpdate(-money);
        SavePlayerFile();
    }




    /// <summary>
    /// 免費抽一般新人的免費次數
    /// </summary>
    public int LeftFreeDrawStuffTime
    {
        get { return CurrentData.leftFreeDrawTime; }
    }
    public void DrawStuffFree()
    {
        // Decremented without a lower bound.
        CurrentData.leftFreeDrawTime--;
        SavePlayerFile();
    }


    /// <summary>
    /// 花錢抽新人
    /// </summary>
    public int HeadHunterTime
    {
        get { return CurrentData.HeadHunterTime; }
    }
    /// <summary>
    /// The count rises before the charge, and the charge goes through MinusPlayerMoney, so a head
    /// hunt can trigger bankruptcy.
    /// </summary>
    public void HeadHunter(int price)
    {
        CurrentData.HeadHunterTime++;
        MinusPlayerMoney(price);
    }




    /// <summary>
    /// 員工系統
    /// </summary>
    public bool IsStuffMax
    {
        get
        {
            // Capacity comes from the current workplace, so changing workplace changes the limit.
            // For example, maxStuff 4 with 4 staff gives true.
            int maxStuff = Singleton<WorkPlaceManager>.Instance.GetInfoWithID(CurrentData.workPlaceID).maxStuff;
            //若工作學員等於最大量 不可再加
            if (CurrentData.stuffList.Count >= maxStuff )
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Does nothing when IsStuffMax. If training has been bought, a new hire gets the same buff
    /// PurchaseTranning gave existing staff, capped by CheckMax.
    /// </summary>
    public void HireStuff(Stuff stuffInfo)
    {
        if(!IsStuffMax)
        {
            //若有上過訓練課
            if (isUnlockTrainning)
            {
                stuffInfo.codeAbility += TrainPurchase.BuffCode;
                stuffInfo.designAbility += TrainPurchase.BuffDesgin;
                stuffInfo.artAbility += TrainPurchase.BuffArt;
                //工程師效果
                stuffInfo.CheckMax();
            }
            CurrentData.stuffList.Add(stuffInfo);
            SavePlayerFile();
        }
    }
    /// <summary>
    /// Removes the first staff member with a matching id and tells the background panel; an unknown
    /// id changes nothing.
    /// </summary>
    public void FireStuff(int id)
    {
        for (int count = 0; count < CurrentData.stuffList.Count; count ++)
        {
            Stuff stuffInfo = CurrentData.stuffList[count];
            if (stuffInfo.id == id)
            {
                CurrentData.stuffList.RemoveAt(count);
                Singleton<PanelBackgroud>.Instance.RemoveStuff(stuffInfo);
                SavePlayerFile();
                break;
            }
        }
    }
    /// <summary>
    /// The setter stores the pending find result; null clears it.
    /// </summary>
    public Stuff CurrentFindStuff
    {
        get { return CurrentData.CurrentFindStuff; }
        set
        {
            CurrentData.CurrentFindStuff = value;
            SavePlayerFile();
        }
    }



    /// <summary>
    /// Sums every staff Salary; for example, salaries 300 and 500 give 800. With withMonth true it
    /// also adds one to each member's workMonth, so passing true both totals the pay and advances
    /// their tenure.
    /// </summary>
    public int GetStuffPayment(bool withMonth=false)
    {
        int totalPay = 0;
        for (int count = 0; count < CurrentData.stuffList.Count; count++)
        {
            totalPay += CurrentData.stuffList[count].Salary;
            if (withMonth)
            {
                CurrentData.stuffList[count].workMonth++;
            }
        }
        return totalPay;
    }

    /// <summary>
    /// Runs RaiseSalary once on each staff member.
    /// </summary>
    public void RaiseEmployee()
    {
        for (int count = 0; count < CurrentData.stuffList.Count; count++)
        {
            CurrentData.stuffList[count].RaiseSalary();
        }
        SavePlayerFile();
    }


    /// <summary>
    /// 換房子
    /// </summary>
    public void PurchaseWorkPlace(WorkPlace info)
    {
        // Paid directly when the workplace has no purchase ID or purchases are disabled. Money and
        // SC are then subtracted without the bankruptcy check or a floor at zero, both events
        // fire, and the workplace switches. Otherwise a shop purchase starts and the workplace ID
        // is left unchanged here.
        if(info.purchaseID==0 || !ConstantData.IS_ALLOW_PURCHASE)
        {
            CurrentData.currentMoney -= info.unlockMoney;
            CurrentData.currentSC -= info.unlockSC;

            onMoneyChange.Invoke(CurrentData.currentMoney);
            onSCPointChange.Invoke(CurrentData.currentSC);
            CurrentData.workPlaceID = info.id;

        }
        else
        {
            Singleton<ShopManager>.Instance.PurchaseShopItem(ShopManager.WorkPlacePurchaseID);
        }
    }

    /// <summary>
    /// Sets the workplace with no cost, event or save.
    /// </summary>
    public void UpdateWorkPlaceID(int id)
    {
        CurrentData.workPlaceID = id;
    }



    /// <summary>
    /// 基本sc操作
    /// </summary>
    public void AddSCPoint(int point)
    {
        CurrentData.currentSC += point;
        onSCPointChange.Invoke(CurrentData.currentSC);
        SavePlayerFile();
    }
    /// <summary>
    /// Floors SC at zero, while AddSCPoint has no bound.
    /// </summary>
    public void MinusSCPoint(int point)
    {
        CurrentData.currentSC -= point;
        CurrentData.currentSC = CurrentData.currentSC < 0 ? 0: CurrentData.currentSC;
        onSCPointChange.Invoke(CurrentData.currentSC);
        SavePlayerFile();
    }

    /// <summary>
    /// 研究系統
    /// </summary>
    public class ResearchInfo
    {
        public GameSKillType type;
        public int id;
        public int researchTime;
    }
    /// <summary>
    /// Stored in CurResearchSkill as "type|id|time"; for example, "2|5|10" parses to type 2, id 5
    /// and researchTime 10. Any string without '|', including an empty one, reads as null, meaning
    /// no research. Each get returns a new object, so edits take effect only through the setter.
    /// The setter dereferences value, so FinishCurResearch is what clears the string.
    /// </summary>
    public ResearchInfo CurResearchInfo
    {
        get {
            if (CurrentData.CurResearchSkill.Contains("|"))
            {
                string[] split = CurrentData.CurResearchSkill.Split('|');
                ResearchInfo info = new ResearchInfo
                {
                    type = (GameSKillType)int.Parse(split[0]),
                    id = int.Parse(split[1]),
                    researchTime = int.Parse(split[2])
                };
                return info;

            }
            return null;
        }
        set
        {
            string saveStr = (int)value.type+ "" 
             + "|" + value.id + "" + "|" + value.researchTime + "";
            CurrentData.CurResearchSkill = saveStr;
            SavePlayerFile();
        }
    }
    /// <summary>
    /// Needs an active research, because CurResearchInfo is null otherwise. The researched id is
    /// stored in skilList at the index of its type, and the slot is cleared before the theme or
    /// genre follow-up runs.
    /// </summary>
    public void FinishCurResearch()
    {
        ResearchInfo info = CurResearchInfo;
        CurrentData.skilList[(int)info.type] = info.id;
        CurrentData.CurResearchSkill = string.Empty;

        if (info.type == GameSKillType.Genre || info.type == GameSKillType.Theme)
        {
            GameSkillManager.Instance.FinishThemeOGenre(info);
        }

        SavePlayerFile();
    }



    /// <summary>
    /// Converted through Tools on every access, so a get returns a fresh list; adding to it has no
    /// effect until the list is assigned back. These setters do not save.
    /// </summary>
    public List<int> UnlockTheme
    {
        get { return Tools.StringToList(CurrentData.unlockTheme); }
        set
        {
            CurrentData.unlockTheme = Tools.ListToString(value);
        }
    }
    public List<int> UnlockGenre
    {
        get { return Tools.StringToList(CurrentData.unlockGenre); }
        set
        {
            CurrentData.unlockGenre = Tools.ListToString(value);
        }
    }
    /// <summary>
    /// Stored as ids joined by '-'; for example, "1-4-7" reads as [1, 4, 7], and an empty string
    /// reads as an empty list. Changes stick only when the list is assigned back.
    /// </summary>
    public List<int> ActivePlatform
    {
        get
        {
            List<int> TempList = new List<int>();
            if (!string.IsNullOrEmpty(CurrentData.unlockPlatform))
            {
                string[] split = CurrentData.unlockPlatform.Split(new char[] { '-' });
                foreach (string idStr in split)
                {
                    TempList.Add(int.Parse(idStr));
                }
            }            
            return TempList;
        }
        set
        {
            string IDsStr = string.Empty;
            foreach (int id in value)
            {
                if (!string.IsNullOrEmpty(IDsStr))
                    IDsStr += "-";
                IDsStr += id.ToString();
            }
            CurrentData.unlockPlatform = IDsStr;
            SavePlayerFile();
        }
    }


    /// <summary>
    /// 成就解鎖系統
    /// </summary>
    public string Archievement
    {
        get { return CurrentData.ArchievementRelate; }
        set
        {
            CurrentData.ArchievementRelate = value;
            SavePlayerFile();
        }
    }
    /// <summary>
    /// True once any achievement has been unlocked.
    /// </summary>
    public bool IsArchieveUnlockEver()
    {
        return CurrentData.unlockArchieve.Count > 0;
    }

    public bool IsArchieveUnlock(int id)
    {
        return CurrentData.unlockArchieve.Contains(id);
    }
    /// <summary>
    /// Repeat unlocks are ignored, so fame and the SC reward are granted once per id.
    /// </summary>
    public void UnlockArchievement(Archievement info)
    {
        if (!CurrentData.unlockArchieve.Contains(info.id))
        {
            CurrentData.unlockArchieve.Add(info.id);
            CurrentData.fame += info.fame;
            AddSCPoint(info.rewardSC);
        }
    }



    /// <summary>
    /// 開發屬性
    /// </summary>

    public GameDevelop CurrentDevGame
    {
        get { return CurrentData.CurrentDevGame; }
        // Assigning a new game, or null, also resets the development timer to zero.
        set
        {
            CurrentData.CurrentDevGame = value;
            CurrentData.CurrentDevGameTime = 0;
            SavePlayerFile();
        }
    }
    public int CurrentDevGameTime
    {
        get { return CurrentData.CurrentDevGameTime; }
        set
        {
            CurrentData.CurrentDevGameTime = value;
            SavePlayerFile();
        }
    }


    /// <summary>
    /// The new SaleInfo starts at step 0 with no sales and is written back through CurSallingGame.
    /// GoodGameCount counts releases whose CommentAll reaches GOOD_GAME_RANK. Clearing
    /// CurrentDevGame then resets the development timer before the achievement check.
    /// </summary>
    public void RelaseGame(GameHistory gameHistory)
    {
        
        // HistoryManager returns the full updated history list, which replaces the stored one.
        CurrentData.historyStrs = Singleton<HistoryManager>.Instance.ReleaseGame(gameHistory);

        List<SaleInfo> curSaleReleate = CurSallingGame;
        curSaleReleate.Add(
            new SaleInfo { gameID = gameHistory.id, step = 0, saleCount = 0 });
        if(gameHistory.CommentAll>= ConstantData.GOOD_GAME_RANK)
        {
            CurrentData.GoodGameCount++;
        }
        CurSallingGame = curSaleReleate;
        CurrentDevGame = null;

        //檢查有無成就條件  遊戲遊戲次數
        Singleton<ArchieveManager>.Instance.CheckCommentCount();
        SavePlayerFile();
    }


    /// <summary>
    /// 趨勢
    /// </summary>
    public int CurrentTrendID
    {
        get { return CurrentData.CurrentTrendID; }
    }
    public int RemainTrendTime
    {
        get { return CurrentData.TrendRemainTime; }
    }
    public void StartTrend(int trendID, int latestTime)
    {
        CurrentData.CurrentTrendID = trendID;
        CurrentData.TrendRemainTime = latestTime;
        SavePlayerFile();
    }
    /// <summary>
    /// One countdown step per call. For example, StartTrend(3, 2) followed by two updates leaves 0
    /// remaining and trend id 0. Later calls keep lowering the counter below zero while the id
    /// stays 0.
    /// </summary>
    public void UpdateTrend()
    {
        CurrentData.TrendRemainTime--;
        if (CurrentData.TrendRemainTime <= 0)
        {
            CurrentData.CurrentTrendID = 0;
        }
        SavePlayerFile();
    }


    /// <summary>
    /// 流行
    /// </summary>
    public int CurrentPopular
    {
        get { return CurrentData.CurrentPopular; }
    }
    public int RemainPopularTime
    {
        get { return CurrentData.PopularRemainTime; }
    }
    /// <summary>
    /// Unlike StartTrend, this does not call SavePlayerFile.
    /// </summary>
    public void StartPopular(int popularID, int latestTime)
    {
        CurrentData.CurrentPopular = popularID;
        CurrentData.PopularRemainTime = latestTime;
    }
    /// <summary>
    /// Uses the same countdown as UpdateTrend, resetting the popular id to 0 when the time runs
    /// out.
    /// </summary>
    public void UpdatePopular()
    {
        CurrentData.PopularRemainTime--;
        if (CurrentData.PopularRemainTime <= 0)
        {
            CurrentData.CurrentPopular = 0;
        }
        SavePlayerFile();
    }


    /// <summary>
    /// 產業趨勢
    /// </summary>
    public int CurrentIndustryTrend
    {
        get { return CurrentData.CurrentIndustyTrend; }
    }
    public int YearOfIndustyTrend
    {
        get { return CurrentData.YearOfIndustyTrend; }
    }
    public void StartIndustyTrend(int trendID, int year)
    {
        CurrentData.CurrentIndustyTrend = trendID;
        CurrentData.YearOfIndustyTrend = year;
    }
    /// <summary>
    /// Clears the trend once the given year passes the stored one. For example, a trend stored for
    /// year 5 survives UpdateIndustryTrend(5) and is cleared by UpdateIndustryTrend(6).
    /// </summary>
    public void UpdateIndustryTrend(int year)
    {
        if (CurrentData.YearOfIndustyTrend < year)
        {
            CurrentData.CurrentIndustyTrend = 0;
            CurrentData.YearOfIndustyTrend = 0;
        }
        SavePlayerFile();
    }


    public string MarketRelate
    {
        get { return CurrentData.MarketRelate; }
        set
        {
            CurrentData.MarketRelate = value;
            SavePlayerFile();
        }
    }


    /// <summary>
    /// 粉絲系統
    /// </summary>
    public int CurrentFans
    {
        get { return CurrentData.currentFan; }
    }
    /// <summary>
    /// Floors fans at zero.
    /// </summary>
    public void MinusFans(int fans)
    {
        CurrentData.currentFan -= fans;
        CurrentData.currentFan = CurrentData.currentFan > 0 ? CurrentData.currentFan : 0;
        onFansChange.Invoke(CurrentData.currentFan);
        SavePlayerFile();
    }

    public void AddFans(int fans)
    {
        // Also floors at zero, so a negative amount cannot push fans below zero.
        CurrentData.currentFan += fans;
        CurrentData.currentFan = CurrentData.currentFan > 0 ? CurrentData.currentFan : 0;
        onFansChange.Invoke(CurrentData.currentFan);
        SavePlayerFile();
    }

    public void AddBoostTime(int time)
    {
        Debug.Log("PlayerData AddBoostTime");
        // Each unit adds 12 ticks; for example, AddBoostTime(2) adds 24. UpdateBoostTime then
        // removes one per call, down to 0.
        CurrentData.boostCardLeftTime += ( time *12);
        SavePlayerFile();
    }

    public void UpdateBoostTime()
    {
        CurrentData.boostCardLeftTime--;
        CurrentData.boostCardLeftTime = CurrentData.boostCardLeftTime > 0 ? CurrentData.boostCardLeftTime : 0;
        SavePlayerFile();
    }

    public void AddDoubleTime(int time)
    {
        // Uses the same ×12 scaling as boost time.
        CurrentData.doubleCardLeftTime += (time * 12);
        SavePlayerFile();
    }

    public void UpdateDoubleTime()
    {
        CurrentData.doubleCardLeftTime--;
        CurrentData.doubleCardLeftTime = CurrentData.doubleCardLeftTime > 0 ? CurrentData.doubleCardLeftTime : 0;
        SavePlayerFile();
    }



    /// <summary>
    /// 訓練系統
    /// </summary>
    public class TrainningInfo
    {
        public int trainID;
        public int stuffID;
        public int trainTime;
    }
    /// <summary>
    /// Stored in CurTrainning as "trainID|stuffID|trainTime", for example "4|12|3". Unlike
    /// CurResearchInfo, assigning null writes an empty string, which then reads back as null.
    /// </summary>
    public TrainningInfo CurTrainningInfo
    {
        get {
            if (CurrentData.CurTrainning.Contains("|"))
            {
                string[] split = CurrentData.CurTrainning.Split('|');
                TrainningInfo info = new TrainningInfo
                {
                    trainID = int.Parse(split[0]),
                    stuffID = int.Parse(split[1]),
                    trainTime = int.Parse(split[2])
                };
                return info;

            }
            return null;
        }
        set
        {
            string saveStr = string.Empty;
            if (value != null)
            {
                saveStr = value.trainID + "" 
                    + "|" + value.stuffID + "" + "|" + value.trainTime + "";
            }
            CurrentData.CurTrainning = saveStr;
            SavePlayerFile();
        }
    }
    /// <summary>
    /// Returns early when no training is active. Otherwise the matching staff member gets the
    /// lesson's level in the Train slot for the lesson type, plus the lesson's ability gains capped
    /// by CheckMax. The training is cleared even if no staff id matched.
    /// </summary>
    public void FinishCurTrainning()
    {
        if (CurTrainningInfo == null)
            return;
        
        for(int count = 0; count < CurrentData.stuffList.Count; count++)
        {
            Stuff stuffInfo = CurrentData.stuffList[count];
            // CurTrainningInfo re-parses the stored string on each access.
            if(stuffInfo.id== CurTrainningInfo.stuffID)
            {
                TrainLesson info=Singleton<TrainningManager>.Instance.trainDict[CurTrainningInfo.trainID];
                List<int> trainData = stuffInfo.Train;
                trainData[(int)info.mType] = info.level;

                stuffInfo.Train = trainData;
                stuffInfo.codeAbility += info.codeAbUp;
                stuffInfo.artAbility += info.artAbUp;
                stuffInfo.designAbility += info.designAbUp;

                CurrentData.stuffList[count] = stuffInfo;
                stuffInfo.CheckMax();
                break;

            }
        }
        CurTrainningInfo = null;
        SavePlayerFile();
    }

    public bool isUnlockTrainning
    {
        get { return CurrentData.isUnlockTrainning; }
    }


    /// <summary>
    /// SC is charged only when purchases are disabled, and MinusSCPoint floors at zero, so the
    /// unlock goes through whatever the balance. Once the flag is set, later hires through
    /// HireStuff get the same buff that this loop gives current staff.
    /// </summary>
    public void PurchaseTranning()
    {
        if (!ConstantData.IS_ALLOW_PURCHASE)
        {
            MinusSCPoint(LiverpoorManager.UnlockTrainSC);
        }
        CurrentData.isUnlockTrainning = true;
        //在每位員工身上設立

        for (int count = 0; count < CurrentData.stuffList.Count; count++)
        {
            Stuff stuffInfo = CurrentData.stuffList[count];
            stuffInfo.codeAbility += TrainPurchase.BuffCode;
            stuffInfo.designAbility += TrainPurchase.BuffDesgin;
            stuffInfo.artAbility += TrainPurchase.BuffArt;
            //工程師效果
            stuffInfo.CheckMax();
            CurrentData.stuffList[count] = stuffInfo;
            SavePlayerFile();
        }
    }

    public int GoodGameCount
    {
        get { return CurrentData.GoodGameCount; }
    }
    public long CumulativeIncom
    {
        get { return CurrentData.CumulativeIncom; }
    }
    /// <summary>
    /// Adds to the long lifetime total and to current money, which also fires the money event and
    /// the sales panel update.
    /// </summary>
    public void AddCumulativeIncome(int money)
    {
        CurrentData.CumulativeIncom += money;
        AddPlayerMoney(money);
    }
    public int CurMonthIncome
    {
        get { return CurrentData.CurMonthIncome; }
        set
        {
            CurrentData.CurMonthIncome = value;
            SavePlayerFile();
        }
    }

    public class SaleInfo
    {
        public int gameID;
        public int step;
        public int saleCount;
        public int recordStep;
    }
    /// <summary>
    /// Entries "gameID-step-saleCount-recordStep" are joined by '|'; for example,
    /// "7-0-0-0|9-2-150-1" reads as two SaleInfo. Parsing happens only when the string contains
    /// '-', and each entry needs all four fields. Each get builds new objects, so changes must be
    /// assigned back.
    /// </summary>
    public List<SaleInfo> CurSallingGame
    {
        get
        {
            List<SaleInfo> TempList = new List<SaleInfo>();

            
            if (!string.IsNullOrEmpty(CurrentData.CurrentSaleGame))
            {
                if (CurrentData.CurrentSaleGame.Contains("-"))
                {
                    string[] data = CurrentData.CurrentSaleGame.Split(new char[] { '|' });

                    foreach (string oneData in data)
                    {
                        string[] split = oneData.Split('-');
                        SaleInfo temp = new SaleInfo
                        {
                            gameID = int.Parse(split[0]),
                            step = int.Parse(split[1]),
                            saleCount = int.Parse(split[2]),
                            recordStep = int.Parse(split[3])

                        };
                        TempList.Add(temp);
                    }
                }
            }
     

            return TempList;
        }
        set
        {
            string SaveStr = string.Empty;

            for (int count = 0; count < value.Count; count++)
            {
                if (count != 0)
                {
                    SaveStr += "|";
                }
                SaveStr += value[count].gameID + "-" + value[count].step + "-" + value[count].saleCount
                    + "-" + value[count].recordStep;
            }

            CurrentData.CurrentSaleGame = SaveStr;
            SavePlayerFile();
        }
    }



    /// <summary>
    /// 破產系統
    /// </summary>
    public int BankruptCount
    {
        get { return CurrentData.BankruptTime; }
    }

    /// <summary>
    /// Only counts; ending the bankrupt state is left to Relive.
    /// </summary>
    public void Bankrupting()
    {
        CurrentData.BankruptTime++;
    }
    /// <summary>
    /// Adds the loan money, registers the loan with LoanManager, then ends the bankrupt state.
    /// </summary>
    public void ReliveWithLoan(Loan info)
    {
        AddPlayerMoney(info.money);
        Singleton<LoanManager>.Instance.StartLoan(info);
        Relive();
    }
    public void Relive()
    {
        CurrentData.isBreak = false;
        // Destroys the bankrupt dialog only if one currently exists.
        if (Singleton<DialogBankruptNew>.Instance)
        {
            Destroy(Singleton<DialogBankruptNew>.Instance.gameObject);
        }
        SavePlayerFile();
    }
    /// <summary>
    /// Marks the slot dead in the index, so ReadLatestPlayerFile and IsPlayerFileExist skip it.
    /// Destroying this object then also stops the repeating autosave.
    /// </summary>
    public void Bankrupt()
    {
        //檔案死亡
        CurrentData.isDead = true;
        Singleton<PlayerFileManager>.Instance.UpdatePlayerFile(PlayerID, CurrentData);
        SavePlayerFile();
        Destroy(gameObject);
    }

    public class LoanInfo
    {
        public int reward;
        public int leftTime;
    }

    /// <summary>
    /// Entries "reward-leftTime" are joined by '|', for example "500-3|200-1". A string without '-'
    /// reads as an empty list.
    /// </summary>
    public List<LoanInfo> CurLoanInfo
    {
        get {
            List<LoanInfo> TempList = new List<LoanInfo>();

            if (CurrentData.CurrentLoan.Contains("-"))
            {
                string[] data = CurrentData.CurrentLoan.Split(new char[] { '|' });

                foreach (string oneData in data)
                {
                    string[] split = oneData.Split('-');
                    LoanInfo temp = new LoanInfo
                    {
                        reward = int.Parse(split[0]),
                        leftTime = int.Parse(split[1])

                    };
                    TempList.Add(temp);
                }
            }
            return TempList;
        }
        set {
            string SaveStr = string.Empty;

            for (int count = 0; count < value.Count; count++)
            {
                if (count != 0)
                {
                    SaveStr += "|";
                }
                SaveStr += value[count].reward + "-" + value[count].leftTime;
            }

            CurrentData.CurrentLoan = SaveStr;
            SavePlayerFile();
        }
    }

    public int TutorialStep
    {
        get { return CurrentData.TutorialStep; }
        set
        {
            CurrentData.TutorialStep = value;
            SavePlayerFile();
        }
    }


    public string LastNews
    {
        get { return CurrentData.LastNews; }
        set
        {
            CurrentData.LastNews = value;
            SavePlayerFile();
        }
    }

    /// <summary>
    /// Rank ids are joined by '|', for example "1|2|3". The getter parses only strings that contain
    /// '|'.
    /// </summary>
    public List<int> CurrentRank
    {
        get
        {
            List<int> TempList = new List<int>();
            if (CurrentData.rankFame.Contains("|"))
            {
                string[] split = CurrentData.rankFame.Split(new char[] { '|' });
                foreach (string idStr in split)
                {
                    TempList.Add(int.Parse(idStr));
                }
            }
            return TempList;
        }
        set
        {
            string IDsStr = string.Empty;
            foreach (int id in value)
            {
                if (!string.IsNullOrEmpty(IDsStr))
                    IDsStr += "|";
                IDsStr += id.ToString();
            }
            CurrentData.rankFame = IDsStr;
            SavePlayerFile();
        }
    }

    public string BetRelate
    {
        get { return CurrentData.betRelate; }
        set
        {
            CurrentData.betRelate = value;
            SavePlayerFile();
        }
    }

    public string LotteryRelate
    {
        get { return CurrentData.lotteryRelate; }
        set
        {
            CurrentData.lotteryRelate = value;
            SavePlayerFile();
        }
    }

    public bool IsCheat
    {
        get { return CurrentData.isCheat; }
        set
        {
            CurrentData.isCheat = value;
            SavePlayerFile();
        }
    }

    /// <summary>
    /// Also written by the daily reset in SetAnotherDay.
    /// </summary>
    public string LiverRelate
    {
        get { return CurrentData.LiverRelate; }
        set
        {
            CurrentData.LiverRelate = value;
            SavePlayerFile();
        }
    }
}
