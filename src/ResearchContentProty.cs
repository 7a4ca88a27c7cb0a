/*
 * Shows one research option as a selectable card with its name and its money and tech costs.
 * InitWithInfo fills the card and clears its highlight. The owning list adds its own click
 * handling, calls UnSelect on the previously chosen card, and calls SetLearned for skills already
 * researched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class ResearchContentProty : MonoBehaviour
{
    [SerializeField] private Text txtName;
    [SerializeField] private Text descCost;
    [SerializeField] private Text txtCost;
    [SerializeField] private Text descSCPoint;
    [SerializeField] private Text txtSCPoint;
    [SerializeField] private GameObject ImgSelect;

    [SerializeField] private GameObject ImgLearned;
    [SerializeField] private GameObject[] Shadows;

    /// <summary>
    /// Skill the owner reads when confirming research.
    /// </summary>
    public Skill mInfo { get; private set; }

    public void InitWithInfo(Skill info)
    {
        mInfo = info;

        InitUI();

        UnSelect();
    }

    /// <summary>
    /// Greys the card for an already-researched skill: the learned badge, every shadow overlay and
    /// the PanelResearch.ShortGray sprite.
    /// </summary>
    public void SetLearned()
    {
        ImgLearned.SetActive(true);
        foreach (GameObject shadow in Shadows)
        {
            shadow.SetActive(true);
        }

        GetComponent<Image>().sprite = Singleton<PanelResearch>.Instance.ShortGray;
    }

    private void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        txtName.text = mInfo.Name;
        txtName.fontSize = isChinese ? 36 : 32;

        descCost.text = isChinese ? "成本:" : "Cost:";
        descSCPoint.text = isChinese ? "科技:" : "Tech:";

        txtCost.text = Tools.FormatMoney(mInfo.costMoney, 0, false);
        txtSCPoint.text = mInfo.costSC.ToString();

        GetComponent<Button>().onClick.AddListener(Select);
    }

    /// <summary>
    /// Only turns the highlight on; clearing it is left to the owner through UnSelect.
    /// </summary>
    private void Select()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        ImgSelect.SetActive(true);
    }

    public void UnSelect()
    {
        ImgSelect.SetActive(false);
    }
}
