/*
 * Result card for one drawn candidate. InitWithInfo is called right after instantiation and fills
 * in the stats. Start runs later, when the card is first active; for a hidden card that happens
 * once the parent animation ends. It wires the buttons and localizes the labels. Hiring hands the
 * candidate to StuffHireManager and destroys the card. Refusing goes through the same 4- and
 * 5-star confirmation used for new draws.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StuffResult : MonoBehaviour
{
    [SerializeField]
    Text txtCodeAb;
    [SerializeField]
    Text txtDesignAb;
    [SerializeField]
    Text txtArtAb;
    [SerializeField]
    Text txtPayment;

    [SerializeField]
    Button BtnHire;
    [SerializeField]
    Button BtnRefuse;
    [SerializeField]
    SpecialText txtHire;
    [SerializeField]
    SpecialText txtRefuse;

    [SerializeField]
    Text descSalary;
    [SerializeField]
    Text descCodeAb;
    [SerializeField]
    Text descDesignAb;
    [SerializeField]
    Text descArtAb;
    [SerializeField]
    Image CodeProgress;
    [SerializeField]
    Image DesignProgress;
    [SerializeField]
    Image ArtProgress;
    [SerializeField]
    Text desc;

    [SerializeField]
    Image ImgRank;

    /// <summary>
    /// StuffHireManager reads the level here to decide whether replacing this card needs
    /// confirmation.
    /// </summary>
    public Stuff mInfo
    {
        get; private set;
    }


    void Start()
    {
        BtnHire.onClick.AddListener(OnClickHire);
        BtnRefuse.onClick.AddListener(OnClickRefuse);
        InitUI();
    }

    void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        descSalary.text = (isChinese ? StuffManager.SalaryCN : StuffManager.SalaryEN) +":";
        descSalary.fontSize = isChinese ? 36 : 28;
        descCodeAb.text = (isChinese ? StuffManager.CodeAbCN : StuffManager.CodeAbEN) + ":";
        descCodeAb.fontSize =  isChinese ? 30 : 28;
        descDesignAb.text = (isChinese ? StuffManager.DesignAbCN : StuffManager.DesignAbEN) + ":";
        descDesignAb.fontSize = isChinese ? 30 : 28;
        descArtAb.text = (isChinese ? StuffManager.ArtAbCN : StuffManager.ArtAbEN) + ":";
        descArtAb.fontSize = isChinese ? 30 : 28;
        txtHire.text = isChinese ? "聘请" : "Accept";
        txtRefuse.text = isChinese ? "放弃" : "Cancel";
        desc.text = isChinese ? StuffManager.DescCN : StuffManager.DescEN;
    }

    public void InitWithInfo(Stuff result)
    {
        mInfo = result;
        txtCodeAb.text = result.codeAbility.ToString();
        txtDesignAb.text = result.designAbility.ToString();
        txtArtAb.text = result.artAbility.ToString();
        txtPayment.text = Tools.FormatMoney(result.Salary, 0, false);

        // Abilities are mapped onto a 0–100 scale for the bars, e.g. 65 fills 0.65.
        CodeProgress.fillAmount = result.codeAbility/100f;
        DesignProgress.fillAmount = result.designAbility/100f;
        ArtProgress.fillAmount = result.artAbility/100f;

        // Hiring is disabled while the staff count is at its maximum; refusing stays available.
        BtnHire.GetComponent<GrayButton>().interactable = ! Singleton<PlayerData>.Instance.IsStuffMax;
        // Levels 0 to 4 map to fifths of the rank image, e.g. level 2 gives 0.6.
        ImgRank.fillAmount = ((result.level + 1) * 1.0f) / 5;
    }

    void OnClickHire()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<StuffHireManager>.Instance.HireStuff(mInfo);
        Destroy(gameObject);
    }

    void OnClickRefuse()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // One action serves both paths: it runs after the confirmation, or directly when none is
        // needed.
        UnityAction action = () => { 
            Singleton<StuffHireManager>.Instance.RefuseStuff();
            Destroy(gameObject);
        };
        if (!Singleton<StuffHireManager>.Instance.TryToDrawAnother(action))
        {
            Singleton<StuffHireManager>.Instance.RefuseStuff();
            Destroy(gameObject);
        }

    }
}
