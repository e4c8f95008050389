/*
 * Shows an update prompt: enabling it parses a "channel,url" text asset into a lookup, OK opens
 * the URL for the build's channel code, and Cancel hides the prompt and quits.
 */
using UnityEngine;

namespace StarFishing
{
    public class UIUpdateApp : MonoBehaviour
    {
        [SerializeField]
        private TextAsset m_BuildChannelTextAsset = null;
        private System.Collections.Generic.Dictionary<string, string> m_vDicChannel = null;

        public UIUpdateApp()
        {
        }

        public void ClickOk()
        {
            // A missing lookup or channel key logs and returns rather than throwing on the
            // indexer.
            if (m_vDicChannel == null || !m_vDicChannel.ContainsKey(GameEntry.BuiltinData.BuildInfo.ChannelCode))
            {
                Debug.LogError("未设置该渠道下载地址");
                return;
            }
            
            Application.OpenURL(m_vDicChannel[GameEntry.BuiltinData.BuildInfo.ChannelCode]);
        }

        public void ClickCancel()
        {
            gameObject.SetActive(false);
            Application.Quit();
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        private void OnEnable()
        {
            // A trailing newline yields an empty row, which has one field and is logged and
            // skipped.
            string[] vStrRows = m_BuildChannelTextAsset.text.Split(new char[] { '\n' });
            m_vDicChannel = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = 0; i < vStrRows.Length; i++)
            {
                string[] words = vStrRows[i].Split(',');

                if (words.Length != 2)
                {
                    Debug.LogError("配置错误——渠道下载地址错误：" + vStrRows[i]);
                    continue;
                }
                
                // Add throws on a repeated channel code, ending the parse early.
                m_vDicChannel.Add(words[0], words[1]);
            }
        }
    }
}
