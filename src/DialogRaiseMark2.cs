/*
 * On start, lists every employee in a scrolling panel with their salary and pending raise, then
 * applies the raise through PlayerData and resizes the panel. Each row is a clone of the
 * EmployeeProty template placed under EmployeeParent. The confirm button plays a click and closes
 * the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DialogRaiseMark2 : MonoBehaviour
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
    private Button btnConfirm;

    [SerializeField]
    private SpecialText txtConfirm;

    [SerializeField]
    private SlideablePanel EmployeeParent;

    [SerializeField]
    private EmpolyeeProty EmployeeProty;

    // Start is called before the first frame update
    void Start()
    {
        InitUI();
    }

    private void InitUI()
    {
        bool IsCh = ConfigSaveFile.Instance.IsChinese;
        txtTitle.text = IsCh ? "员工涨薪了!" : "Employees' Salary Raise!";
        txtTitle.fontSize = IsCh ? 52 : 44;
        txtPercent.text = ConstantData.EMPLOYEE_RAISE_PERCENT + "%:";
        txtContent.text = IsCh ? "以下员工月薪涨了" : "Salary increase";
        btnConfirm.onClick.AddListener(OnClickConfirm);
        txtConfirm.text = IsCh ? "知道了" : "Got it";
        InitEmployees();
    }

    void InitEmployees()
    {
        List<Stuff> stuffs = PlayerData.Instance.CurrentData.stuffList;
        foreach(Stuff info in stuffs)
        {
            // Each clone is activated explicitly, so it shows even when the template object is
            // inactive.
            EmpolyeeProty pro = Instantiate(EmployeeProty, EmployeeParent.transform);
            pro.gameObject.SetActive(true);
            pro.InitWithInfo(info);
        }

        // The rows are filled first, so they read each salary as it stood before this call.
        PlayerData.Instance.RaiseEmployee();
        int count = stuffs.Count;
        if (count > 1)
        {
            // More than one employee switches to the taller background; with zero or one employee
            // the background keeps its scene size.
            ImgBack.sizeDelta = new Vector2(847, 997);
        }
        StartCoroutine(UpdateSize(count));
    }
    
    /// <summary>
    /// Waits 0.1 seconds of scaled game time, then asks the panel to size itself for count items.
    /// </summary>
    IEnumerator UpdateSize(int count)
    {
        yield return new WaitForSeconds(0.1f);
        EmployeeParent.UpdateHorizontalSize(count, true);
        
    }

    private void OnClickConfirm()
    {
        AudioManager.Instance.PlayClickAudio();
        Destroy(gameObject);
    }
}
