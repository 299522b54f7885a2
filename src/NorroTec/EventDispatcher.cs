using System;
using System.Collections.Generic;

namespace NorroTec
{
    public enum EventID
    {
        OnClickYes
    }

    public class EventDispatcher
    {
        public static readonly EventDispatcher Instance = new EventDispatcher();
        Dictionary<EventID, Action<object>> listeners = new Dictionary<EventID, Action<object>>();

        public void RegisterListener(EventID id, Action<object> callback)
        {
            listeners.TryGetValue(id, out var current);
            listeners[id] = current + callback;
        }

        public void RemoveListener(EventID id, Action<object> callback)
        {
            if (listeners.ContainsKey(id))
                listeners[id] -= callback;
        }

        public void PostEvent(EventID id, object param = null)
        {
            if (listeners.TryGetValue(id, out var callbacks) && callbacks != null)
                callbacks(param);
        }
    }
}
