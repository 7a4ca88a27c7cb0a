using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 玩家SC点发生变化时 触发的事件
/// </summary>
[System.Serializable]
public class SCPointChangeEvent:UnityEvent<int>
{
    public SCPointChangeEvent() {
    }
}
