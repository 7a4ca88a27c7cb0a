/*
 * Shows a one-time confirmation for a single bet area. Awake sets the language-specific labels,
 * builds a format template in descBase and wires the confirm button. InitWithPos then fills in the
 * area's name and the current limit. On confirm, the panel asks BettingManager to place the bet,
 * tells DialogBet when it succeeds, and destroys itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.PlayerLoop;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;

using LitJson;
using Doozy.Runtime.Signals;

public class PanelConfirm : MonoBehaviour
{
    [SerializeField]
    private Text descBase;
    [SerializeField]
    private Text descPos;
    [SerializeField]
    private Text txtPos;
    [SerializeField]
    private Text descLimit;
    [SerializeField]
    private Text txtLimit;
    [SerializeField]
    private Button btnConfirm;
    [SerializeField]
    private SpecialText txtConfirm;


    int BetAreaID;
    void Awake()
    {
        bool isChinese = ConfigSaveFile.Instance.IsChinese;
        descPos.text = isChinese ? "投注位置:" : "Place of bet:";
        descPos.fontSize = isChinese ? 48 : 32;
        txtPos.fontSize = isChinese ? 60 : 32;
        descLimit.text = isChinese ? "科技点数:" : "Tech Pts:";

        // descBase now holds a {0} placeholder. InitWithPos replaces it, so a second InitWithPos
        // call on the same panel would find no placeholder left.
        descBase.text = descPos.text + (isChinese? " <size=60>{0}</size>" : " {0}");
        descBase.fontSize = isChinese ? 48 : 32;
        txtConfirm.text = isChinese ? "确定" : "Bet";

        btnConfirm.onClick.AddListener(OnClickConfirm);
    }

    public void InitWithPos(int id)
    {
        BetAreaID = id;

        txtLimit.text = BettingManager.Instance.CurBetLimit.ToString();
        // Newlines in the bet name become spaces so it fits on one line.
        txtPos.text = BettingManager.Instance.GetBetName(id).Replace("\n", " ");
        descBase.text = string.Format(descBase.text, txtPos.text);
    }

    void OnClickConfirm()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        if (BettingManager.Instance.Bet(BetAreaID))
        {
            Singleton<DialogBet>.Instance.UpdateBetSucc(BetAreaID);
        }
        // The panel is destroyed whether or not the bet succeeded.
        Destroy(gameObject);
    }
}
