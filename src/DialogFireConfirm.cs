/*
 * Shows one employee's card. It looks up the id in the current player's staff list, then fills the
 * title, portrait, salary, three ability bars and rank bar in Chinese or English. The fire and
 * training buttons pass the id on to DialogManager and close the card. The training button is
 * hidden when Timeline reports training as inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogFireConfirm : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private Image imgHead;

    [SerializeField]
    private Image imgRank;

    [SerializeField]
    private Button btnFire;

    [SerializeField]
    private Button btnTrainning;

    [SerializeField]
    private SpecialText txtFire;

    [SerializeField]
    private SpecialText txtTrainning;

    [SerializeField]
    private Text descSalary;

    [SerializeField]
    private Text txtSalary;

    [SerializeField]
    private Image progressCode;

    [SerializeField]
    private Text descCode;

    [SerializeField]
    private Text txtCode;

    [SerializeField]
    private Image progressDesign;

    [SerializeField]
    private Text descDesign;

    [SerializeField]
    private Text txtDesign;

    [SerializeField]
    private Image progressArt;

    [SerializeField]
    private Text descArt;

    [SerializeField]
    private Text txtArt;

    [SerializeField]
    private Sprite[] EmployeeHead;

    /// <summary>
    /// Set only by InitWithParam, and left null when no employee matches the id.
    /// </summary>
    private Stuff StuffInfo;

    /// <summary>
    /// Searches the staff list by id and keeps the first match. If nothing matches, the dialog
    /// destroys itself and returns before InitUI, so InitUI never reads a null StuffInfo.
    /// </summary>
    public void InitWithParam(int stuffID)
    {
        foreach(Stuff info in PlayerData.Instance.CurrentData.stuffList)
        {
            if(info.id == stuffID)
            {
                StuffInfo = info;
                break;
            }
        }

        if(StuffInfo == null)
        {
            Destroy(gameObject);
            return;
        }

        InitUI();
    }

    void InitUI()
    {
        bool IsCh = ConfigSaveFile.Instance.IsChinese;
        txtTitle.text = IsCh ? "员工信息" : "Employee";
        // iconID indexes the serialized head sprites directly, so it must be below
        // EmployeeHead.Length.
        imgHead.sprite = EmployeeHead[StuffInfo.iconID];
        btnFire.onClick.AddListener(OnClickFire);
        btnTrainning.onClick.AddListener(OnClickTrain);
        txtFire.text = IsCh ? "解雇" : "Fire";
        txtTrainning.text = IsCh ? "培训" : "Training";

        descSalary.text = (IsCh ? "月薪" : "Salary") + ":";
        descSalary.fontSize = IsCh ? 36 : 28;

        descCode.text = (IsCh ? "编程能力" : "Program") + ":";
        descCode.fontSize = IsCh ? 30 : 28;

        descDesign.text = (IsCh ? "产品设计" : "Product") + ":";
        descDesign.fontSize = IsCh ? 30 : 28;

        descArt.text = (IsCh ? "美术设计" : "Art") + ":";
        descArt.fontSize = IsCh ? 30 : 28;

        txtCode.text = StuffInfo.codeAbility.ToString();
        txtDesign.text = StuffInfo.designAbility.ToString();
        txtArt.text = StuffInfo.artAbility.ToString();
        txtSalary.text = Tools.FormatMoney(StuffInfo.Salary, 0, false);

        // Abilities are on a 0–100 scale; for example, a codeAbility of 75 fills 0.75 of the bar.
        progressCode.fillAmount = StuffInfo.codeAbility / 100.0f;
        progressDesign.fillAmount = StuffInfo.designAbility / 100.0f;
        progressArt.fillAmount = StuffInfo.artAbility / 100.0f;

        // The rank bar fills in fifths: level 0 gives 0.2 and level 4 gives a full bar.
        imgRank.fillAmount = (StuffInfo.level + 1)/ 5.0f;

        if(!Timeline.Instance.isTranningActive)
        {
            // With the training button hidden, the fire button moves to x = 0 at its old height so
            // it sits centred on its own.
            btnTrainning.gameObject.SetActive(false);
            btnFire.transform.localPosition = new Vector3(0, btnFire.transform.localPosition.y);
        }
    }

    private void OnClickFire()
    {
        DialogManager.Instance.ShowFireEmployee(StuffInfo.id);
        Destroy(gameObject);
    }

    private void OnClickTrain()
    {
        DialogManager.Instance.ShowTrainning(StuffInfo.id);
        Destroy(gameObject);
    }
}
