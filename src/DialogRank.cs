/*
 * Fills the rank dialog with one RankProty row per company from RankManager, and inserts a player
 * row at the first place where the player's fame beats a company's. Start runs UpdateLang first
 * because InitRank writes into whichever Chinese or English Text fields UpdateLang selected.
 */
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
        bool isMineListed = false;

        int index = 1;
        int mineValue = 0;
        for (int i = 0; i < rankList.Count; i++)
        {
            // GetRank returns companies sorted by fame, highest first, so the first lower company
            // marks the player's place, and ties go to the company. Example: companies at 110000
            // and 80000 with player fame 90000 put the player at 2 and the second company at 3. A
            // player below every company gets no row.
            if (!isMineListed && playerFame > rankList[i].fame)
            {
                isMineListed = true;   
                RankProty proty = Instantiate(RankProty, Parent);
                proty.gameObject.SetActive(true);
                proty.InitPlayer(playerFame, index);
                mineValue = index;
                index++;
            }

            // Rows past RANK_MAX_COM are skipped only after the player row exists. An unlisted
            // player leaves every company shown.
            if (isMineListed && index > ConstantData.RANK_MAX_COM)
                continue;
            
            RankProty tmp = Instantiate(RankProty, Parent);
            tmp.gameObject.SetActive(true);
            tmp.InitWithInfo(rankList[i], index);
            index++;
        }
        txtMyFame.text = playerFame.ToString();
        // When the player is not listed, the position text keeps whatever it already had.
        if (isMineListed)
            descMyFame.text = mineValue.ToString();
    }
}
