/*
 * Fills one employee row with the salary plus the pending raise shown in green, the portrait, the
 * rank bar, and one labelled bar for each ability listed in Abilitys.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmpolyeeProty : MonoBehaviour
{
    [SerializeField]
    private Image imgHead;

    [SerializeField]
    private Image imgRank;

    [SerializeField]
    private Text descSalary;

    [SerializeField]
    private Text txtSalary;

    [SerializeField]
    private Transform[] Abilitys;

    public void InitWithInfo(Stuff info)
    {
        bool IsCh = ConfigSaveFile.Instance.IsChinese;
        descSalary.text = (IsCh ? "月薪" : "Salary") + ":";
        descSalary.fontSize = IsCh ? 36 : 28;

        string money = Tools.FormatMoney(info.Salary, 0, false);
        // For example, a Salary of 5000 with a raise percent of 10 gives 500, shown after the
        // formatted salary as a green "+500". The int cast below drops any fraction.
        float raiseMoney = info.Salary * ConstantData.EMPLOYEE_RAISE_PERCENT / 100.0f;
        string ft = "{0}" + "<color=#33992e>+{1}</color>";
        txtSalary.text = string.Format(ft, money, Tools.FormatMoney((int)raiseMoney, 0, false));
        imgHead.sprite = StuffManager.Instance.GetFireIcon(info.iconID);
        imgRank.fillAmount = (info.level + 1) / 5.0f;

        string[] abs = new string[]
        {
            IsCh? "编程能力" : "Program",
            IsCh? "产品设计" : "Product",
            IsCh? "美术设计" : "Art"
        };

        int[] absVal = new int[]
        {
            info.codeAbility,
            info.designAbility,
            info.artAbility,
        };

        // abs and absVal each hold three entries, so Abilitys must have no more than three. Each
        // entry needs children named desc, txtAb and imgProgress; otherwise Find returns null and
        // GetComponent throws.
        for (int i = 0; i < Abilitys.Length; i++)
        {
            Transform item = Abilitys[i];
            Text txtDesc = item.Find("desc").GetComponent<Text>();
            txtDesc.text = abs[i] + ":";
            Text txtAb = item.Find("txtAb").GetComponent<Text>();
            txtAb.text = absVal[i].ToString();
            Image img = item.Find("imgProgress").GetComponent<Image>();
            img.fillAmount = absVal[i] / 100.0f;
            txtDesc.fontSize = IsCh ? 30 : 28;
        }
    }
}
