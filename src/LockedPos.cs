/*
 * One betting slot's view: Unlock and Locked swap between the bet-area text and the unlock button
 * with its label, SetPos fills the text from BettingManager, and a click asks BettingManager to
 * try unlocking.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 投注站的一个下注位：已解锁时显示所下注的区域，未解锁时点击看视频解锁
/// </summary>
public class LockedPos : MonoBehaviour
{
    [SerializeField]
    private Text txtPos;

    [SerializeField]
    private Button btnUnlock;

    [SerializeField]
    private Text txtUnlock;

    void Awake()
    {
        btnUnlock.onClick.AddListener(OnClickUnlock);
        txtUnlock.text = Singleton<ConfigSaveFile>.Instance.IsChinese ? "解锁" : "Unlock";
    }

    /// <summary>
    /// 显示下注的区域，0 为空
    /// </summary>
    public void SetPos(int id)
    {
        // Id 0 clears the text without asking BettingManager for a name.
        txtPos.text = id == 0 ? string.Empty : Singleton<BettingManager>.Instance.GetBetName(id);
    }

    public void Unlock()
    {
        txtPos.gameObject.SetActive(true);
        btnUnlock.gameObject.SetActive(false);
        txtUnlock.gameObject.SetActive(false);
    }

    public void Locked()
    {
        txtPos.gameObject.SetActive(false);
        btnUnlock.gameObject.SetActive(true);
        txtUnlock.gameObject.SetActive(true);
    }

    private void OnClickUnlock()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        // This only asks; the view switches only when Unlock is called.
        Singleton<BettingManager>.Instance.TryUnlockPosition();
    }
}
