using System;
using System.Collections.Generic;

namespace UnityGameMain
{
    /// <summary>
    /// Listeners of received commands, kept under the key of whoever registered them.
    /// </summary>
    public class ReceiveMsgPool
    {
        public static ReceiveMsgPool Instance { get; } = new ReceiveMsgPool();

        private readonly Dictionary<int, Dictionary<ushort, Action>> m_MonoListeners = new Dictionary<int, Dictionary<ushort, Action>>();

        public void AddMonoListener(int key, ushort cmdNo, Action callback)
        {
            if (!m_MonoListeners.TryGetValue(key, out Dictionary<ushort, Action> listeners))
            {
                listeners = new Dictionary<ushort, Action>();
                m_MonoListeners.Add(key, listeners);
            }
            listeners.TryGetValue(cmdNo, out Action registered);
            listeners[cmdNo] = registered + callback;
        }

        /// <summary>
        /// Removes every listener registered under the key.
        /// </summary>
        public void RemoveCmdMonoEvent(int key)
        {
            m_MonoListeners.Remove(key);
        }

        /// <summary>
        /// A command has arrived: runs each listener registered for it.
        /// </summary>
        public void DispatchMonoEvent(ushort cmdNo)
        {
            foreach (Dictionary<ushort, Action> listeners in new List<Dictionary<ushort, Action>>(m_MonoListeners.Values))
            {
                if (listeners.TryGetValue(cmdNo, out Action callback))
                {
                    callback();
                }
            }
        }
    }
}
