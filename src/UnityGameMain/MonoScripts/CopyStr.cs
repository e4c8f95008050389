using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public class CopyStr : MonoBehaviour
    {
        public static CopyStr copyStr;

        private void Start()
        {

        }

        public void CopyTextToClipboard(string str)
        {          
        }

        public void OpenWechat()
        {
        }
    }
}
