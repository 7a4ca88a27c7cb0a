/*
 * Shows one tech skill with its costs and its own research button, which calls
 * PanelResearch.StartResearch for the stored type and id. InitWithInfo fills the texts and sets
 * the button state from GameSkillManager and the player's resources. It returns whether the skill
 * is the next level of its type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class ResearchTechContentProty : MonoBehaviour
{
    [SerializeField] private Text txtName;
    [SerializeField] private Text descCost;
    [SerializeField] private Text txtCost;
    [SerializeField] private Text descSCPoint;
    [SerializeField] private Text txtSCPoint;
    [SerializeField] private Button btnConfirm;
    [SerializeField] private SpecialText txtConfirm;
    [SerializeField] private GameObject[] Shadows;

    private GameSKillType mType;
    public Skill mInfo { get; private set; }
    public bool InitWithInfo(Skill info, GameSKillType type)
    {
        mInfo = info;
        mType = type;
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        txtName.text = mInfo.Name;

        descCost.text = isChinese ? "成本:" : "Cost:";
        descSCPoint.text = isChinese ? "科技:" : "Tech:";

        txtCost.text = Tools.FormatMoney(mInfo.costMoney, 0, false);
        txtSCPoint.text = mInfo.costSC.ToString();
        txtConfirm.text = isChinese ? "开始研究" : "Research";

        btnConfirm.onClick.AddListener(OnClickConfirm);

        bool unlock = false;
        // Learned skills lose the button and get shadows and the PanelResearch.LongGray sprite;
        // unlock stays false for them.
        if (GameSkillManager.Instance.IsSkillUnlock(mType, mInfo))
        {
            btnConfirm.gameObject.SetActive(false);
            foreach (GameObject shadow in Shadows)
            {
                shadow.SetActive(true);
            }

            GetComponent<Image>().sprite = Singleton<PanelResearch>.Instance.LongGray;
        }
        else
        {
            int curMasterLevel = GameSkillManager.Instance.GetSkillLevelWithType(mType);

            // Next level only: level 2 allows id 3. The button also needs enough money and tech
            // points and no hacked state, but the return value depends only on the level check.
            unlock = curMasterLevel + 1 == mInfo.id;
            btnConfirm.GetComponent<ShadowButton>().interactable = unlock && Tools.CheckIsMoneyEnought(mInfo.costMoney) && Singleton<PlayerData>.Instance.CurrentData.currentSC >= mInfo.costSC && !Singleton<HackCheck>.Instance.isHacked;
        }

        return unlock;
    }

    private void InitUI()
    {
        
    }

    private void OnClickConfirm()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<PanelResearch>.Instance.StartResearch(mType, mInfo.id);
    }
}
