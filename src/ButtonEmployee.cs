/*
 * Turns the button on this object into a recruit control that opens the hire dialog through
 * DialogManager and keeps its label in the current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonEmployee : MonoBehaviour
{
    Button btnEmploy = null;

    Text txtEmploy = null;

    void Start()
    {
        btnEmploy = GetComponent<Button>();
        txtEmploy = GetComponentInChildren<Text>();
        btnEmploy.onClick.AddListener(OnClickEmploy);
        ConfigSaveFile.Instance.onLanguageChanged.AddListener(UpdateLang);
        // Sets the label for the language in force at start-up; the listener added above handles
        // later switches.
        UpdateLang(ConfigSaveFile.Instance.IsChinese);
    }

    void UpdateLang(bool isChinese)
    {
        txtEmploy.text = isChinese ? "招聘员工" : "Recruitment";
    }
    
    private void OnClickEmploy()
    {
        DialogManager.Instance.ShowHireStuff();
    }
}
