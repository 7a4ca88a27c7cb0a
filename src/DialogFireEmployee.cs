/*
 * Final yes-dialog for firing. InitWithID stores the id and sets the texts, and confirming asks
 * PlayerData to fire that employee and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogFireEmployee : MonoBehaviour
{
    [SerializeField]
    Text txtTitle;

    [SerializeField]
    Button btnConfirm;

    [SerializeField]
    SpecialText txtConfirm;

    int mStuffID = -1;

    public void InitWithID(int stuffID)
    {
        // Replaces the -1 default; this must run before the confirm button is pressed.
        mStuffID = stuffID;
        bool IsCh = ConfigSaveFile.Instance.IsChinese;
        txtTitle.text = IsCh ? "确定要解雇吗?" : "Are you sure fire?";
        txtConfirm.text = IsCh ? "确定" : "Confirm";
        btnConfirm.onClick.AddListener(OnClickConfirm);
    }

    private void OnClickConfirm()
    {
        PlayerData.Instance.FireStuff(mStuffID);
        Destroy(gameObject);
    }
}
