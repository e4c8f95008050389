/*
 * Publishes the most recently started instance in a static field, with helpers that set the system
 * clipboard and open a fixed URL.
 */
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public class CopyStr : MonoBehaviour
    {
        public static CopyStr copyStr;

        private void Start()
        {
            copyStr = this;
        }

        public void CopyTextToClipboard(string str)
        {
            GUIUtility.systemCopyBuffer = str;
        }

        public void OpenWechat()
        {
            Application.OpenURL("weixin://");
        }
    }
}
