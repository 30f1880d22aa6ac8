/*
 * Maps each event name to one multicast delegate. Listeners are combined into it or removed from
 * it, and InvokeEvent calls it with a single argument.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件分发：按事件名登记、移除和调用处理函数
/// </summary>
public class EventDispatcher
{
    private Dictionary<string, Action<Object>> handlers = new Dictionary<string, Action<Object>>();

    public static EventDispatcher Instance { get; } = new EventDispatcher();

    private EventDispatcher()
    {
    }

    public void AddEventListener(string eventName, Action<Object> handler)
    {
        handlers.TryGetValue(eventName, out Action<Object> current);
        // Delegate + treats a missing (null) entry as empty, so the first listener for a name
        // needs no special case.
        handlers[eventName] = current + handler;
    }

    public void RemoveEventListener(string eventName, Action<Object> handler)
    {
        handlers.TryGetValue(eventName, out Action<Object> current);
        // Removing the last listener leaves null under the name, which InvokeEvent checks for.
        handlers[eventName] = current - handler;
    }

    /// <summary>
    /// 调用该事件名下登记的所有处理函数
    /// </summary>
    public void InvokeEvent(string eventName, Object arg)
    {
        if (handlers.TryGetValue(eventName, out Action<Object> handler) && handler != null)
        {
            handler(arg);
        }
    }
}
