/*
 * Base behaviour for the root of every dialog. Awake wires the close button, and Start waits
 * StartAniTime seconds before raising onStartAniFinish.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 弹窗基类，挂在每个弹窗的根节点上
/// onDialogClose: 玩家点弹窗自己的关闭按钮时触发（脚本直接 Destroy 弹窗时不触发）
/// onStartAniFinish: 弹窗打开动画结束时触发
/// </summary>
public class DialogBase : MonoBehaviour
{
    [SerializeField]
    public Button btnClose;

    [SerializeField]
    private float StartAniTime = 0.3f;

    public UnityEvent<bool> onDialogClose = new UnityEvent<bool>();

    public UnityEvent<bool> onStartAniFinish = new UnityEvent<bool>();

    void Awake()
    {
        // Read without a null check, so every dialog using this base must have btnClose assigned.
        btnClose.onClick.AddListener(OnClickClose);
    }

    void Start()
    {
        StartCoroutine(PlayStartAni());
    }

    // 各弹窗在自己的 Start 里注册监听，所以打开动画结束后再通知
    IEnumerator PlayStartAni()
    {
        yield return new WaitForSeconds(StartAniTime);
        onStartAniFinish.Invoke(true);
    }

    void OnClickClose()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // Listeners are told about the close first, while the object still exists, because Destroy
        // only takes effect at the end of the frame.
        onDialogClose.Invoke(true);
        Destroy(gameObject);
    }
}
