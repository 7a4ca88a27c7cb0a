using UnityEngine;

/// <summary>
/// 场景单例基类
/// Instance is the live object of that type, or null: it never creates one. It is set in Awake, so it is valid
/// right after Instantiate, and a dialog opened again after it was destroyed is the new Instance.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T instance;

    public static T Instance
    {
        get { return instance ? instance : null; }
    }

    private void Awake()
    {
        instance = (T)this;
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
