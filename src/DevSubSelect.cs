/*
 * Shows one skill entry: a locked entry reads "?", and an unlocked one shows its name plus either
 * its cost or a free icon when its id matches freeID. Every entry gets the click callback. Each
 * frame, a free entry sets its label's interactable flag to whether the free-skill video ad is
 * ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevSubSelect : MonoBehaviour
{
    [SerializeField]
    private Button btnSelect;

    [SerializeField]
    private Text txtTitle;

    private bool isFree;

    public void InitWithInfo(Skill info, UnityEngine.Events.UnityAction call, bool interactable, int freeID = -1)
    {
        if (interactable)
        {
            string content = info.Name;
            // A skill with useMoney of zero or less shows its bare name and is never marked free.
            if (info.useMoney > 0)
            {
                if (info.id == freeID)
                {
                    content += string.Format("({0})",
                        "<quad name=iconFree size=36 width=1 />");
                    isFree = true;
                }
                else
                {
                    string moneyVal = Tools.Colored(ColorType.Money, Tools.FormatMoney(info.useMoney, 0, false));
                    content += string.Format("({0})", moneyVal);
                }
            }

            txtTitle.text = content;
        }
        else
        {
            txtTitle.text = "?";
        }

        btnSelect.onClick.AddListener(call);
    }

    void Update()
    {
        if (isFree)
        {
            txtTitle.GetComponent<ImageText>().interacterable =
                Singleton<AdsManager>.Instance.isAdsReady(VideoType.FreeSkill);
        }
    }
}
