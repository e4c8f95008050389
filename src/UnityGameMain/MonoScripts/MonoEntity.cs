/*
 * Unity component storing serialized instance and entity ids, defaulting to 111 and 1.
 */
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public class MonoEntity : MonoBehaviour
    {
        public long InstanceId = 111;
        public int EntityId = 1;
    }
}
