/*
 * A two-button confirm box. InitWithInfo stores the callback and puts a localized default into any
 * title or button label that is null or empty. Only the confirm button runs the callback.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 通用确认框
/// </summary>
public class DialogConfirm : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Button btnConfirm;
    [SerializeField]
    private SpecialText txtConfirm;
    [SerializeField]
    private Button btnCancel;
    [SerializeField]
    private SpecialText txtCancel;

    private UnityAction mAction;

    public void InitWithInfo(string title, string content, UnityAction action, string confirm, string cancel)
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        mAction = action;
        txtTitle.text = string.IsNullOrEmpty(title) ? (isChinese ? "提示" : "Tips") : title;
        txtContent.text = content;
        txtConfirm.text = string.IsNullOrEmpty(confirm) ? (isChinese ? "确定" : "Confirm") : confirm;
        txtCancel.text = string.IsNullOrEmpty(cancel) ? (isChinese ? "取消" : "Cancel") : cancel;
        // The listeners are added here and not in Start, so the buttons do nothing until
        // InitWithInfo has run.
        btnConfirm.onClick.AddListener(OnClickConfirm);
        btnCancel.onClick.AddListener(OnClickCancel);
    }

    void OnClickConfirm()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // Destroy is deferred to the end of the frame, so the callback below still runs after it.
        // A null action just closes the box, and cancel closes it without calling anything.
        Destroy(gameObject);
        if (mAction != null)
        {
            mAction();
        }
    }

    void OnClickCancel()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Destroy(gameObject);
    }
}
