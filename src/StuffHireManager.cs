/*
 * Runs the staff recruitment panel. Each draw's rarity comes from a shuffled bag of levels that is
 * saved to disk. Paid draws charge a price that grows with PlayerData's HeadHunterTime, and free
 * draws play a hire video ad first. Start loads the level table, then the bag, then wires the UI;
 * a card saved in PlayerData is rebuilt hidden until the dialog's opening animation finishes.
 * Update refreshes the prices, labels and button states every frame, and replacing a card of level
 * 3 or above needs confirmation first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StuffHireManager : Singleton<StuffHireManager>
{
    [SerializeField]
    Text txtTitle;

    [SerializeField]
    GameObject ImgDefault;

    [SerializeField]
    Button BtnDraw;

    [SerializeField]
    Button BtnFreeDraw;

    [SerializeField]
    GameObject StuffProty;

    /// <summary>
    /// The result card on screen, or null; its level decides whether drawing again or refusing
    /// needs a confirmation.
    /// </summary>
    StuffResult CurrentProty;
    /// <summary>
    /// Recomputed every frame in CheckButtonStatus, so OnClickDraw charges the price that is
    /// currently displayed.
    /// </summary>
    int DrawPrice = 0;

    Dictionary<int, StuffLevel> levelDict = new Dictionary<int, StuffLevel>();
    /// <summary>
    /// A bag of rarity levels that is consumed from the front and persisted after every change, so
    /// the odds carry over across sessions.
    /// </summary>
    List<int> randomList = new List<int>();

    void Start()
    {
        ReadConfig();
        ReadRandomList();
        InitUI();
    }

    void ReadConfig()
    {
        // The percent weights add up to 1000 (450+450+85+10+5). A full bag therefore holds exactly
        // 1000 draws with that many of each level, e.g. five level-4 draws per 1000.
        var configList = new List<StuffLevel>() {
            new StuffLevel() { rareLevel = 0, percent= 450, paymentMoney = 5000, minCodeAb= 40, maxCodeAb = 60, minDesignAb =40, maxDesignAb = 55, minArtAb = 40, maxArtAb = 55 },
            new StuffLevel() { rareLevel = 1, percent= 450, paymentMoney = 10000, minCodeAb= 50, maxCodeAb = 65, minDesignAb = 50, maxDesignAb = 65, minArtAb = 50, maxArtAb = 68 },
            new StuffLevel() { rareLevel = 2, percent= 85, paymentMoney = 20000, minCodeAb= 65, maxCodeAb = 70, minDesignAb = 65, maxDesignAb = 72, minArtAb = 65, maxArtAb = 70 },
            new StuffLevel() { rareLevel = 3, percent= 10, paymentMoney = 35000, minCodeAb= 70, maxCodeAb = 80, minDesignAb = 70, maxDesignAb = 75, minArtAb = 70, maxArtAb = 75 },
            new StuffLevel() { rareLevel = 4, percent= 5, paymentMoney = 50000, minCodeAb= 75, maxCodeAb = 83, minDesignAb = 75, maxDesignAb = 83, minArtAb = 75, maxArtAb = 83 },
        };

        foreach (StuffLevel item in configList)
        {
            // Dictionary.Add throws on a duplicate rareLevel, so each level must appear once in
            // the table.
            levelDict.Add(item.rareLevel, item);
        }
    }

    string GetRandomPath()
    {
        return Application.persistentDataPath + "/" + ConstantData.JSON_RANDOM_PATH + ".json";
    }

    void ReadRandomList()
    {
        string path = GetRandomPath();
        // With no saved file the list stays empty, and CheckRandomList then builds and saves a
        // fresh bag.
        if (Tools.IsFileExist(path))
        {
            string str = Tools.ReadFile(path, true);
            randomList = JsonUtility.FromJson<StuffRandomList>(str).list;
        }
        CheckRandomList();
    }

    void CheckRandomList()
    {
        if (randomList.Count == 0)
        {
            // Builds a bag only when the current one is used up: the list is sized to the total
            // weight, and every slot index starts in a pool of free positions.
            int totalPercent = 0;
            foreach (KeyValuePair<int, StuffLevel> item in levelDict)
            {
                totalPercent += item.Value.percent;
            }
            List<int> positionList = new List<int>();
            for (int i = 0; i < totalPercent; i++)
            {
                randomList.Add(0);
                positionList.Add(i);
            }

            foreach (KeyValuePair<int, StuffLevel> item in levelDict)
            {
                for (int i = 0; i < item.Value.percent; i++)
                {
                    // Random.Range with ints excludes the maximum. Each chosen slot leaves the
                    // pool, so every slot is assigned exactly once and the pool is empty when the
                    // loop ends.
                    int position = UnityEngine.Random.Range(0, positionList.Count);
                    randomList[positionList[position]] = item.Value.rareLevel;
                    positionList.RemoveAt(position);
                }
            }
            SaveRandomList();
        }
    }

    Stuff GetADraw()
    {
        int level = randomList[0];
        randomList.RemoveAt(0);
        // Refilling right after removing the last entry keeps the bag non-empty for the next draw.
        CheckRandomList();
        StuffLevel stuffLevel = levelDict[level];
        Stuff stuff = new Stuff(stuffLevel);
        // Saved after the removal, so restarting the game cannot replay the same draw.
        SaveRandomList();
        return stuff;
    }

    void SaveRandomList()
    {
        StuffRandomList listJson = new StuffRandomList() { list = randomList };
        string path = GetRandomPath();
        string str = JsonUtility.ToJson(listJson, true);
        Tools.SaveFile(path, str);
    }

    void InitUI()
    {
        GetComponent<DialogBase>().onStartAniFinish.AddListener(OnParentStartAniFinish);
        BtnDraw.onClick.AddListener(OnClickDraw);
        BtnFreeDraw.onClick.AddListener(OnClickFreeDraw);
        InitCurrentStuff();
    }

    void OnParentStartAniFinish(bool b)
    {
        if(CurrentProty!=null)
        {
            CurrentProty.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        CheckButtonStatus();
    }

    void CheckButtonStatus()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        DrawPrice = ConstantData.HEAD_HUNTER_BASE_PRICE +
                        Singleton<PlayerData>.Instance.HeadHunterTime * ConstantData.HEAD_HUNTER_RAISE_PRICE;
        txtTitle.text = isChinese ? "市场招聘" : "Recruitment";
        string drawTips = isChinese ? "招聘 <color=#abffe4>{0}</color>/{1}" : "Recruitment <color=#abffe4>{0}</color>/{1}";
        int LeftDrawTime = Singleton<PlayerData>.Instance.LeftFreeDrawStuffTime;
        // A free draw needs both a remaining free draw and a ready hire ad.
        BtnFreeDraw.GetComponent<GrayButton>().interactable = LeftDrawTime > 0 && Singleton<AdsManager>.Instance.isAdsReady(VideoType.Hire);
        BtnFreeDraw.GetComponentInChildren<SpecialText>().text = string.Format(drawTips, LeftDrawTime, ConstantData.MAX_FREE_DRAW_STUFF_TIME);

        string buyTips = isChinese ? "<color=#ffe868>{0}</color>猎头招聘" : "<color=#ffe868>{0}</color> Recruitment";
        BtnDraw.GetComponent<GrayButton>().interactable = Tools.CheckIsMoneyEnought(DrawPrice, true);
        BtnDraw.GetComponentInChildren<SpecialText>().text = string.Format(buyTips, Tools.FormatMoney(DrawPrice, 0, false));
        ImgDefault.SetActive(CurrentProty == null);
    }

    void OnClickFreeDraw()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // TryToDrawAnother returns true when it has shown a confirmation that will run the
        // callback; on false the draw proceeds at once, so it happens once either way.
        if (!TryToDrawAnother(() =>
        {
            OnDrawStuffFreeSuccess();
        }))
        {
            OnDrawStuffFreeSuccess();
        }
    }

    void OnDrawStuffFreeSuccess()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // The draw and the free-draw bookkeeping happen only inside the ad callback.
        Singleton<AdsManager>.Instance.ShowVideoAds(VideoType.Hire, () =>
        {
            GetDrawResult(true);
        });
    }

    void OnClickDraw()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        if (!TryToDrawAnother(() =>
        {
            // Payment is taken only when the draw actually goes ahead, after confirmation if one
            // was needed.
            Singleton<PlayerData>.Instance.HeadHunter(DrawPrice);
            GetDrawResult();
        })
           )
        {
            Singleton<PlayerData>.Instance.HeadHunter(DrawPrice);
            GetDrawResult();
        }
    }

    public bool TryToDrawAnother(UnityAction action)
    {
        // Levels 3 and 4 are shown to the player as 4-star and 5-star, e.g. level 3 produces
        // "4-star".
        if (CurrentProty != null && CurrentProty.mInfo.level >= 3)
        {
            var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
            var title = string.Empty;
            var tips = isChinese ? "是否放弃当前的{0}星员工？" : "Do you give up your current {0}-star employee?";
            var confirm = string.Format(tips, CurrentProty.mInfo.level + 1);
            Singleton<DialogManager>.Instance.ShowConfirm(title, confirm,
                 () =>
                 {
                     // The pending staff member is cleared before the caller's action runs.
                     RefuseStuff();
                     action?.Invoke();
                 }, string.Empty, string.Empty);
            return true;
        }
        return false;
    }

    void DeleteCurrentDraw()
    {
        if (CurrentProty != null)
        {
            Destroy(CurrentProty.gameObject);
            CurrentProty = null;
        }
    }

    void GetDrawResult(bool isFree = false)
    {
        if (isFree)
            Singleton<PlayerData>.Instance.DrawStuffFree();
        // The old card is destroyed first, so only one result card exists at a time.
        DeleteCurrentDraw();
        Stuff stuff = GetADraw();
        // Stored in PlayerData so that InitCurrentStuff can rebuild this card the next time the
        // panel opens.
        Singleton<PlayerData>.Instance.CurrentFindStuff = stuff;
        CreateStuffResult(stuff);
    }

    void InitCurrentStuff()
    {
        Stuff stuff = Singleton<PlayerData>.Instance.CurrentFindStuff;
        // A paymentMoney of 0 is treated as no pending candidate.
        if (stuff != null && stuff.paymentMoney != 0)
        {
            CreateStuffResult(stuff, true);
        }
    }

    void CreateStuffResult(Stuff info, bool withHide = false)
    {
        GameObject obj = Instantiate(StuffProty, transform);
        CurrentProty = obj.GetComponent<StuffResult>();
        CurrentProty.InitWithInfo(info);
        if (withHide)
            CurrentProty.gameObject.SetActive(false);
    }

    public void HireStuff(Stuff info)
    {
        // Cleared first so the panel does not show this candidate again; iconID is assigned by
        // PanelBackgroud before PlayerData records the hire.
        Singleton<PlayerData>.Instance.CurrentFindStuff = null;
        info.iconID = Singleton<PanelBackgroud>.Instance.AddStuff(info);
        Singleton<PlayerData>.Instance.HireStuff(info);
    }

    public void RefuseStuff()
    {
        Singleton<PlayerData>.Instance.CurrentFindStuff = null;
    }
}
