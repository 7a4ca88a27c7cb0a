/*
 * Shows a salary-raise popup when it starts: it sets the title and percentage text in Chinese or
 * English and adds one row per employee with a head icon and salary. It then sizes the background
 * to fit the rows and calls PlayerData.Instance.RaiseEmployee. Salaries are read before that call.
 * Confirm plays a click sound and destroys the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DialogRaise : MonoBehaviour
{
    [SerializeField]
    private RectTransform ImgBack;
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Text txtPercent;
    [SerializeField]
    private Text txtContentEN;
    [SerializeField]
    private Text txtPercentEN;
    [SerializeField]
    private Button btnConfirm;
    [SerializeField]
    private SpecialText txtConfirm;
    [SerializeField]
    private RectTransform EmployParent;
    [SerializeField]
    private Transform EmployeeProty;


    /// <summary>
    /// Fixed height added on top of the employee rows for the rest of the dialog.
    /// </summary>
    private readonly float SPACE_SIZE = 189f;
    /// <summary>
    /// Lower bound on the background height, used when there are few rows.
    /// </summary>
    private readonly float MIN_SIZE = 344f;



    private void Start()
    {
        InitUI();
    }



    private void InitUI()
    {
        bool isChinese = ConfigSaveFile.Instance.IsChinese;

        txtTitle.text = isChinese ? "员工涨薪了!" : "Employees' salary raise!";
        txtTitle.fontSize = isChinese ? 70 : 50;

        string percent = ConstantData.EMPLOYEE_RAISE_PERCENT + "%";
        if (isChinese)
        {
            txtPercent.text = percent;
        }
        else
        {
            txtPercentEN.text = percent;
        }

        btnConfirm.onClick.AddListener(OnClickConfirm);
        InitEmploys();

        // Only one of the two content texts stays visible, matching the chosen language.
        txtContent.gameObject.SetActive(isChinese);
        txtContentEN.gameObject.SetActive(!isChinese);

        Canvas.ForceUpdateCanvases();
    }




    private void InitEmploys()
    {
        List<Stuff> list = PlayerData.Instance.CurrentData.stuffList;
        foreach (Stuff stuff in list)
        {
            // Each row is a clone of the template, parented under the layout group, and activated
            // so it is shown whatever the template's active state.
            Transform instance = Instantiate(EmployeeProty, EmployParent);
            instance.gameObject.SetActive(true);

            Image imgHead = instance.Find("imgHead").GetComponent<Image>();
            imgHead.sprite = StuffManager.Instance.GetHeadIcon(stuff.iconID);

            Text descSalary = instance.Find("descSalary").GetComponent<Text>();
            descSalary.text = ConfigSaveFile.Instance.IsChinese ? "当前月薪:" : "Salary:";

            Text txtSalary = descSalary.transform.Find("txtTitle").GetComponent<Text>();
            txtSalary.text = Tools.FormatMoney(stuff.Salary, 0, false);
        }

        UpdateContent(list.Count);
        // Called after the rows are filled, so the rows show salaries from before the call.
        PlayerData.Instance.RaiseEmployee();
    }



    private void UpdateContent(int count)
    {
        // Forces the layout to update so the row height and spacing read below are current.
        Canvas.ForceUpdateCanvases();
        // For example, 3 rows of height 100 with spacing 10 give 320, and adding 189 makes 509.
        // With 0 rows this is minus the spacing, so the result falls back to the 344 minimum.
        float employHeight = count * EmployeeProty.GetComponent<RectTransform>().rect.height
            + (count - 1) * EmployParent.GetComponent<VerticalLayoutGroup>().spacing; ;
        float targetHeight = SPACE_SIZE + employHeight;

        if (!ConfigSaveFile.Instance.IsChinese)
        {
            targetHeight += 36f * Tools.GetScreenScaleTo1080();
        }

        targetHeight = targetHeight > MIN_SIZE ? targetHeight : MIN_SIZE;
        ImgBack.sizeDelta = new Vector2(ImgBack.rect.width, targetHeight);
    }



    private void OnClickConfirm()
    {
        AudioManager.Instance.PlayClickAudio();
        // Destroys the whole dialog object, including the rows cloned under it.
        Destroy(gameObject);
    }

}
