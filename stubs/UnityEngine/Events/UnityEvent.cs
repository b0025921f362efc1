// Stand-in for the Unity engine: UnityEvent. Invoke calls the persistent listeners that a view
// wires (a component's method, kept through Instantiate), then those added at run time.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> m_listeners = new List<UnityAction>();
        internal List<KeyValuePair<Object, string>> m_persistent = new List<KeyValuePair<Object, string>>();
        public void AddListener(UnityAction call) { m_listeners.Add(call); }
        public void RemoveListener(UnityAction call) { m_listeners.Remove(call); }
        public void RemoveAllListeners() { m_listeners.Clear(); }
        public void Invoke()
        {
            foreach (var p in m_persistent.ToArray())
                if (p.Key) World.Call(p.Key, p.Value);
            foreach (UnityAction call in m_listeners.ToArray()) call();
        }
    }
}
