/*
 * Card for one employee in the training dialog. It shows the salary, the three abilities as
 * numbers and fill bars, a head icon and a rank bar, and toggles its own selected look.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainningStuffProty : MonoBehaviour
{
    [SerializeField]
    GameObject ImgSelect;
    [SerializeField]
    Image imgStuff;
    //
    [SerializeField]
    Text descSalary;
    [SerializeField]
    Text txtSalary;
    [SerializeField]
    Text descCode;
    [SerializeField]
    Text txtCode;
    [SerializeField]
    Image codeProgress;
    [SerializeField]
    Text descDesign;
    [SerializeField]
    Text txtDesign;
    [SerializeField]
    Image DesignProgress;
    [SerializeField]
    Text descArt;
    [SerializeField]
    Text txtArt;
    [SerializeField]
    Image ArtProgress;
    [SerializeField]
    Image ImgRank;
    /// <summary>
    /// The dialog reads this for the employee's id and Train levels.
    /// </summary>
    public Stuff mInfo { get; private set; }

    public void InitWithInfo(Stuff info)
    {
        mInfo = info;
        InitUI();
    }

    void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;

        descSalary.text = (isChinese ? "月薪" : "Salary") + ":";
        descSalary.fontSize = isChinese ? 26 : 22;

        descCode.text = (isChinese ? "编程能力" : "Program") + ":";
        descCode.fontSize = isChinese ? 26 : 22;

        descDesign.text = (isChinese ? "产品设计" : "Product") + ":";
        descDesign.fontSize = isChinese ? 26 : 22;

        descArt.text = (isChinese ? "美术设计" : "Art") + ":";
        descArt.fontSize = isChinese ? 26 : 22;

        txtSalary.text = Tools.FormatMoney(mInfo.Salary, 0, false);
        txtCode.text = mInfo.codeAbility.ToString();
        txtDesign.text = mInfo.designAbility.ToString();
        txtArt.text = mInfo.artAbility.ToString();
        //set progress
        codeProgress.fillAmount = mInfo.codeAbility / 100f;
        DesignProgress.fillAmount = mInfo.designAbility / 100f;
        ArtProgress.fillAmount = mInfo.artAbility / 100f;

        // Added during init, so this Select runs before any listener the dialog adds after
        // InitWithInfo.
        GetComponent<Button>().onClick.AddListener(Select);

        imgStuff.sprite = Singleton<StuffManager>.Instance.GetHeadIcon(mInfo.iconID);
        // Rank fill is (level + 1) / 5: level 0 fills 0.2 of the bar and level 4 fills all of it.
        ImgRank.fillAmount = (mInfo.level + 1) / 5f;
    }

    /// <summary>
    /// Disabling the button keeps the selected card from being clicked again until UnSelect
    /// restores it.
    /// </summary>
    void Select()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        ImgSelect.SetActive(true);
        GetComponent<Button>().interactable = false;
    }

    public void UnSelect()
    {
        ImgSelect.SetActive(false);
        GetComponent<Button>().interactable = true;
    }
}
