/*
 * Unity component holding an untyped form logic object that Unity doesn't serialize.
 */
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public class MonoComponent : MonoBehaviour
    {
        public object FormLogic
        {
            get;
            set;
        }
    }
}
