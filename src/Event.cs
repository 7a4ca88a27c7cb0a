using UnityEngine.Events;

// 通用事件
// Serializable so that Unity fills the fields that code never creates.
namespace Event
{
    /// <summary>
    /// 无参数事件
    /// </summary>
    [System.Serializable]
    public class EventWithOutParam : UnityEvent
    {
    }

    /// <summary>
    /// 单个int参数事件
    /// </summary>
    [System.Serializable]
    public class EventWithSingleInt : UnityEvent<int>
    {
    }
}
