using System;
using System.Collections.Generic;

namespace UIEventSystem
{
    /// <summary>
    /// 生命周期事件: hands an event value (an EngineRule.GameMainEvent, ...) and its sender to
    /// whoever listens for that event type.
    /// </summary>
    public static class UIEventMgr
    {
        private static Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

        public static void AddListener<T>(Action<T, object> listener)
        {
            Delegate d;
            listeners.TryGetValue(typeof(T), out d);
            listeners[typeof(T)] = Delegate.Combine(d, listener);
        }

        public static void Raise<T>(T evt, object sender)
        {
            Delegate d;
            if (listeners.TryGetValue(typeof(T), out d) && d != null)
            {
                ((Action<T, object>)d)(evt, sender);
            }
        }
    }
}
