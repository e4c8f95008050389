/*
 * Serialized fields of a UI form component; InstanceId stays serialized but is hidden in the
 * Inspector.
 */
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public partial class MonoUIForm : MonoBehaviour
    {
        public ushort formId = 1;
        [HideInInspector]
        public long InstanceId = 111;
    }
}
