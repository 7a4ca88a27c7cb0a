/*
 * A clickable employee figure. A click opens a fire menu at the figure's own position for the
 * stuff ID given through SetStuffID.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 办公室里的员工小人，点击打开解雇菜单
/// </summary>
public class Employ : MonoBehaviour
{
    /// <summary>
    /// 员工头像序号，也对应座位
    /// </summary>
    [SerializeField]
    private int employID;

    public int EmployID
    {
        get { return employID; }
    }

    [SerializeField]
    private DialogFire DialogFireProty;

    /// <summary>
    /// Stays -1 until SetStuffID is called, and a click before that opens the menu with -1.
    /// </summary>
    private int StuffID = -1;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClickEmploy);
    }

    public void SetStuffID(int stuffID)
    {
        StuffID = stuffID;
    }

    private void OnClickEmploy()
    {
        // If a DialogFire instance already exists the click is ignored, so at most one fire menu
        // is open at a time.
        if (Singleton<DialogFire>.Instance)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayClickAudio();
        Singleton<DialogManager>.Instance.Open(DialogFireProty).InitWithParam(transform.position, StuffID);
    }
}
