using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 玩家金钱发生变化时 触发的事件
/// </summary>
[System.Serializable]
public class MoneyChangeEvent:UnityEvent<long>
{
    
}
