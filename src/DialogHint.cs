/*
 * Shows a localized tip dialog with one confirm button. ShowHint or ShowUnlockTips first calls
 * InitUI, then fills the text. Both the confirm click and the DialogBase close event lead to
 * Close. Close asks the game development manager to show the review prompt only when ShowHint was
 * called with isReady true. Clicking confirm also destroys the dialog object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogHint : MonoBehaviour
{
    [SerializeField]
    Text txtTitle;
    [SerializeField]
    Text txtContent;
    [SerializeField]
    SpecialText txtConfirm;
    [SerializeField]
    Button btnConfirm;

    bool isReadyToShowReview = false;

    void InitUI()
    {
        Singleton<AudioManager>.Instance.PlayNewsAudio();
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "提示" : "Tips";
        txtConfirm.text = isChinese ? "确定" : "OK";
        btnConfirm.onClick.AddListener(OnClickClose);
        GetComponent<DialogBase>().onDialogClose.AddListener(Close);
    }

    public void ShowHint(string content, bool isReady = false)
    {
        InitUI();
        txtContent.text = content;
        isReadyToShowReview = isReady;
    }

    public void ShowUnlockTips(string content, string confirm, UnityEngine.Events.UnityAction action, string title)
    {
        InitUI();
        txtContent.text = content;
        if(!string.IsNullOrEmpty(confirm))
        {
            txtConfirm.text = confirm;
        }
        isReadyToShowReview = false;
        if (!string.IsNullOrEmpty(title))
        {
            txtTitle.text = title;
        }
        // This is added after OnClickClose, so a click runs the close handler first and then this
        // action; Destroy is deferred to the end of the frame.
        btnConfirm.onClick.AddListener(action);
    }

    void OnClickClose()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Close();
        Destroy(gameObject);
    }

    void Close(bool t = true)
    {
        if(isReadyToShowReview)
        {
            Singleton<GameDevelopManager>.Instance.ReadyToShowGameReview();
        }
    }

}
