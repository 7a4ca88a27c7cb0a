/*
 * Shows a small popup at a given position for one employee. Its fire button plays a click, hands
 * the employee id to DialogManager to ask for confirmation, and closes the popup; the back button
 * only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogFire : Singleton<DialogFire>
{
    [SerializeField]
    private RectTransform ImageContent;

    [SerializeField]
    private Button btnBack;

    [SerializeField]
    private Button btnFire;

    [SerializeField]
    private SpecialText txtFire;

    int StuffID = -1;

    /// <summary>
    /// Must run before either button is used, since it stores the id and wires both listeners.
    /// </summary>
    public void InitWithParam(Vector3 position, int stuffID)
    {
        ImageContent.position = position;
        StuffID = stuffID;
        txtFire.text = ConfigSaveFile.Instance.IsChinese ? "解雇" : "Fire";
        btnBack.onClick.AddListener(OnClickBack);
        btnFire.onClick.AddListener(OnClickFire);
    }

    private void OnClickBack()
    {
        Destroy(gameObject);
    }

    private void OnClickFire()
    {
        AudioManager.Instance.PlayClickAudio();
        DialogManager.Instance.ShowFireConfirm(StuffID);
        Destroy(gameObject);
    }
}
