/*
 * Shows a short text and destroys its own object 1.5 seconds after ShowFlash is called.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘字提示，显示片刻后消失
/// </summary>
public class DialogFlash : MonoBehaviour
{
    [SerializeField]
    private Text txtContent;

    private readonly float ShowTime = 1.5f;

    public void ShowFlash(string content)
    {
        txtContent.text = content;
        Invoke("Close", ShowTime);
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
