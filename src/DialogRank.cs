using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogRank : MonoBehaviour
{
    [SerializeField]
    GameObject langCN;
    [SerializeField]
    GameObject langEN;
    [SerializeField]
    private RankProty RankProty;

    [SerializeField]
    Transform Parent;
    [SerializeField]
    GameObject UnFameCN;
    [SerializeField]
    GameObject UnFameEN;
    [SerializeField]
    Text txtFameCN;
    [SerializeField]
    Text txtFameEN;
    [SerializeField]
    Text descUnFamedCN;
    [SerializeField]
    Text descUnFamedEN;
    Text txtMyFame;
    Text descMyFame;

    private void Start()
    {
        UpdateLang(ConfigSaveFile.Instance.IsChinese);
        InitRank();
    }

    private void UpdateLang(bool isChinese)
    {
        langCN.SetActive(isChinese);
        langEN.SetActive(!isChinese);
        UnFameCN.SetActive(isChinese);
        UnFameEN.SetActive(!isChinese);
        descMyFame = isChinese ? descUnFamedCN : descUnFamedEN;
        txtMyFame = isChinese ? txtFameCN : txtFameEN;
    }

    private void InitRank()
    {
        List<RankCell> rankList = RankManager.Instance.GetRank();
        int playerFame = PlayerData.Instance.CurrentData.fame;
        bool isNotMine = false;

        int index = 1;
        int mineValue = 0;
        for (int i = 0; i < rankList.Count; i++)
        {
            if (!isNotMine && playerFame > rankList[i].fame)
            {
                isNotMine = true;   
                RankProty proty = Instantiate(RankProty, Parent);
                proty.gameObject.SetActive(true);
                proty.InitPlayer(playerFame, index);
                mineValue = index;
                index++;
            }

            if (isNotMine && index > ConstantData.RANK_MAX_COM)
                continue;
            
            RankProty tmp = Instantiate(RankProty, Parent);
            tmp.gameObject.SetActive(true);
            tmp.InitWithInfo(rankList[i], index);
            index++;
        }
        txtMyFame.text = playerFame.ToString();
        if (isNotMine)
            descMyFame.text = mineValue.ToString();
    }
}
