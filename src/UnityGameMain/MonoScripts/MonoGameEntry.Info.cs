using StarFishing;
using UnityEngine;
using UnityEngine.UI;

namespace UnityGameMain.MonoScripts
{
    public static partial class MonoGameEntry
    {
        /// <summary>
        /// The last head image download: its target, size, bytes and texture.
        /// </summary>
        static Image image;
        static Vector2 nativeTextureSize;
        static byte[] headImgBytes;
        static Texture2D headImgTexture;

        public static BuildInfo MonoBuildInfo
        {
            get { return GameEntry.BuiltinData.BuildInfo; }
        }

        public static string DeviceUniqueIdentifier
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        public static UnityGameMain.Hotfix Hotfix
        {
            get { return UnityGameMain.Hotfix.Instance; }
        }

        public static string CenterServerIpGet
        {
            get { return MonoBuildInfo.CenterServerIp; }
        }

        public static string UpdatePrefixUri
        {
            get { return MonoBuildInfo.UpdatePrefixUri; }
        }

        /// <summary>
        /// Shows the text and value on the loading form, when it is open.
        /// </summary>
        public static void UpdateProgressSlider(string text, float value)
        {
            LoadingUIForm loadingForm = UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm);
            if (loadingForm != null)
            {
                loadingForm.UpdateProgress(text, value);
            }
        }
    }
}
