/*
 * Forwards each trigger-enter collider to a single callback set by SetAction; a later call
 * replaces it, and nothing happens until one is set.
 */
using System;
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public class FishTrigger : MonoBehaviour
    {
        private Action<Collider> _action;

        public void SetAction(Action<Collider> action)
        {
            _action = action;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (_action != null)
            {
                _action(other);
            }
        }
    }
}
