/*
 * Runs the splash scene. It keeps the device screen awake, shows or hides txtTrue according to
 * IsShowTrue, then loads NextScene after WaitJumpTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogoManager : MonoBehaviour
{
    [SerializeField]
    private GameObject txtTrue;
    [SerializeField]
    private string NextScene;
    [SerializeField]
    private bool IsShowTrue;
    [SerializeField]
    private float WaitJumpTime = 2f;
  
    void Start()
    {
        //设置手机永不睡眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        txtTrue.SetActive(IsShowTrue);
        // Invoke looks the method up by name, so renaming JumpToNextScene breaks the jump.
        Invoke("JumpToNextScene", WaitJumpTime);
    }
    void JumpToNextScene()
    {
        //进入游戏主场景
        SceneManager.LoadScene(NextScene);
    }
}
