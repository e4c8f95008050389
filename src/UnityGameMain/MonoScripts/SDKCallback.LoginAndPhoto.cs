/*
 * Bridges third-party login and device photo picking to the rest of the game through static state.
 * Awake takes the ShareSDK component on the same GameObject and routes its authorization results
 * to OnAuthResultHandler. That handler extracts the access token, plus the openid for WeChat, and
 * passes it to the matching static delegate. Authorize works only after an Awake has run.
 * GetImagePath loads a local image file, stores its bytes and shows it on the Image set through
 * SetImg.
 */
using cn.sharesdk.unity3d;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
namespace UnityGameMain.MonoScripts
{
    public partial class SDKCallback : MonoBehaviour
    {
        /// <summary>
        /// Static, so it holds the component of whichever SDKCallback ran Awake most recently.
        /// </summary>
        private static ShareSDK ssdk;
        /// <summary>
        /// Other code sets these subscribers. Each is called with one string by the matching Do
        /// method below; an unset delegate means the event is dropped.
        /// </summary>
        public static VoidDelegate doQQLoginCallback;
        public static VoidDelegate doWXLoginCallback;
        public static VoidDelegate doSDKLoginCallback;
        public static VoidDelegate doSDKLogoutCallback;
        public static VoidDelegate doSDKSwitchAccountCallback;


        public delegate void VoidDelegate(string strParam);

        private void Awake()
        {
            ssdk = gameObject.GetComponent<ShareSDK>();
            ssdk.authHandler = OnAuthResultHandler;
        }

        public static Image ImgHeadIcon;

        public static byte[] ImgHeadIconByte;

        public static void SetImg(Image img)
        {
            ImgHeadIcon = img;
        }

        public static void OpenCamera()
        {
            // Reaches the running Android activity through UnityPlayer and calls its GetCamera
            // method with the persistent data path; this needs an Android player.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("GetCamera", Application.persistentDataPath);
        }

        public static void GetPic()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("OpenGallery");
        }

        public void GetImagePath(string imagePath)
        {
            if (imagePath == null)
            {
                return;
            }

            // The coroutine is started by its method name, so renaming LoadImage breaks this call
            // without a compile error. A null path does nothing.
            StartCoroutine("LoadImage", imagePath);
        }

        IEnumerator LoadImage(string imagePath)
        {
            using (WWW www = new WWW("file://" + imagePath))
            {
                yield return www;

                // On success the texture goes to UpdateImage and the raw file bytes replace
                // ImgHeadIconByte. On error, both the icon and the stored bytes keep their earlier
                // values.
                if (www.error == null)
                {
                    StartCoroutine("UpdateImage", www.texture);
                    ImgHeadIconByte = www.bytes;
                }
                else
                {
                    yield return null;
                }
            }
        }

        IEnumerator UpdateImage(Texture2D texture)
        {
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));


            // If SetImg was never called, the sprite is built but not shown.
            if (ImgHeadIcon != null)
            {
                ImgHeadIcon.sprite = sprite;
            }
            // Waits briefly before Resources.UnloadUnusedAssets, which frees assets no longer
            // referenced, such as a texture the icon has stopped using.
            yield return new WaitForSeconds(0.01f);
            Resources.UnloadUnusedAssets();
        }

        void OnDestroy()
        {

        }


        void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
        {

            // Only a successful QQ or WeChat result with a non-empty table reaches a callback.
            // Other platforms, empty results, failures and cancels are only logged.
            if (state == ResponseState.Success)
            {
                if (result != null && result.Count > 0)
                {
                    Debug.Log("authorize success !Platform :" + type);
                    if (type == PlatformType.QQ)
                    {
                        Hashtable credential = (Hashtable)result["credential"];
                        // A missing or empty credential table logs an error and returns without
                        // calling the callback.
                        if (credential == null || credential.Count <= 0)
                        {
                            Debug.LogError("error:Json数据错误");
                            return;
                        }
                        string token = (string)credential["access_token"];
                        DoQQLoginCallback(token);
                    }
                    else if (type == PlatformType.WeChat)
                    {
                        Hashtable credential = (Hashtable)result["credential"];
                        if (credential == null || credential.Count <= 0)
                        {
                            Debug.LogError("error:Json数据错误");
                            return;
                        }
                        string token = (string)credential["access_token"];
                        string openid = (string)credential["openid"];
                        // Token and openid are joined with a comma, so token "t1" and openid "o1"
                        // arrive as "t1,o1".
                        DoWXLoginCallback(token + "," + openid);

                    }

                }
                else
                {
                    Debug.Log("authorize success !Platform :" + type);
                }
            }
            else if (state == ResponseState.Fail)
            {
                Debug.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            }
            else if (state == ResponseState.Cancel)
            {
                Debug.Log("cancel !");
            }
        }

        public static void Authorize(string str)
        {
            // The string must be a PlatformType member name such as "QQ" or "WeChat"; Enum.Parse
            // throws on any other name.
            ssdk.Authorize((PlatformType)System.Enum.Parse(typeof(PlatformType), str));
        }

        /// <summary>
        /// Invokes the QQ subscriber if one is set; each Do method below applies the same null
        /// check to its own delegate.
        /// </summary>
        public void DoQQLoginCallback(string strParam)
        {
            if (doQQLoginCallback != null)
            {
                doQQLoginCallback(strParam);
            }
        }

        public void DoWXLoginCallback(string strParam)
        {
            if (doWXLoginCallback != null)
            {
                doWXLoginCallback(strParam);
            }
        }

        public void DoSdkLoginCallback(string strParam)
        {
            if (doSDKLoginCallback != null)
            {
                doSDKLoginCallback(strParam);
            }
        }

        public void DoSdkLogoutCallback(string strParam)
        {
            if (doSDKLogoutCallback != null)
            {
                doSDKLogoutCallback(strParam);
            }
        }

        public void DoSdkSwitchAccountCallback(string strParam)
        {
            if (doSDKSwitchAccountCallback != null)
            {
                doSDKSwitchAccountCallback(strParam);
            }
        }
    }

}
