/*
 * Places an SDKCallback and a ShareSDK on one GameObject, which is activated only after both are
 * added. The constructor resets SDKCallback's static delegates and head-icon fields, so every
 * test, each on a new class instance, starts with nulls except the QQ and WeChat login callbacks,
 * which record their argument in qq and wx. Tests drive authorization through sdk.authHandler,
 * check what error responses log, forward strings through the SDK callbacks and load a PNG written
 * by HallTests.Png into an Image.
 */
using System.Collections;
using System.IO;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;
using UnityGameMain.MonoScripts;
using Xunit;

namespace UnityGameMain.Tests
{
    /// <summary>
    /// An SDKCallback and a ShareSDK on one GameObject, as the scene holds them.
    /// </summary>
    public class SDKCallbackTests : SceneTest
    {
        readonly ShareSDK sdk;
        readonly SDKCallback callback;
        /// <summary>
        /// The last strings passed to the QQ and WeChat login callbacks; they stay null if a
        /// callback never runs.
        /// </summary>
        string qq, wx;

        public SDKCallbackTests()
        {
            GameObject go = new GameObject("SDK");
            // Inactive so that both components exist before either one's activation callbacks run.
            go.SetActive(false);
            sdk = go.AddComponent<ShareSDK>();
            callback = go.AddComponent<SDKCallback>();
            go.SetActive(true);
            SDKCallback.doQQLoginCallback = s => qq = s;
            SDKCallback.doWXLoginCallback = s => wx = s;
            SDKCallback.doSDKLoginCallback = null;
            SDKCallback.doSDKLogoutCallback = null;
            SDKCallback.doSDKSwitchAccountCallback = null;
            SDKCallback.ImgHeadIcon = null;
            SDKCallback.ImgHeadIconByte = null;
        }

        [Fact]
        public void AuthorizeHandsTheIssuedCredentialToTheLoginCallback()
        {
            // Wraps the handler that SDKCallback installed, capturing the credential before
            // calling it, so the assertions compare against the credential actually issued.
            EventHandler handler = sdk.authHandler;
            Hashtable credential = null;
            sdk.authHandler = (id, state, type, data) =>
            {
                credential = (Hashtable)data["credential"];
                handler(id, state, type, data);
            };

            SDKCallback.Authorize("QQ");
            // QQ passes the access token alone, and WeChat passes the token and the openid joined
            // by a comma.
            Assert.Equal(credential["access_token"], qq);
            Assert.Null(wx);

            SDKCallback.Authorize("WeChat");
            Assert.Equal(credential["access_token"] + "," + credential["openid"], wx);
        }

        [Fact]
        public void AuthorizeErrorsOnlyLog()
        {
            // A success without a credential and one with an empty credential each log the JSON
            // error once, so the count is exactly 2.
            sdk.authHandler(1, ResponseState.Success, PlatformType.QQ, new Hashtable { ["user"] = "u" });
            sdk.authHandler(2, ResponseState.Success, PlatformType.WeChat, new Hashtable { ["credential"] = new Hashtable() });
            Assert.Equal(2, Logs.FindAll(line => line == "Error: error:Json数据错误").Count);

            sdk.authHandler(3, ResponseState.Fail, PlatformType.QQ, new Hashtable { ["stack"] = "at x", ["msg"] = "denied" });
            // Cancel with null data only logs; neither login callback receives anything.
            sdk.authHandler(4, ResponseState.Cancel, PlatformType.WeChat, null);
            Assert.Contains("Log: fail! throwable stack = at x; error msg = denied", Logs);
            Assert.Contains("Log: cancel !", Logs);
            Assert.Null(qq);
            Assert.Null(wx);
        }

        [Fact]
        public void SdkCallbacksForwardTheirStringWhenSet()
        {
            // With all three delegates null, these calls must not throw.
            callback.DoSdkLoginCallback("in");
            callback.DoSdkLogoutCallback("out");
            callback.DoSdkSwitchAccountCallback("switch");

            string got = "";
            SDKCallback.doSDKLoginCallback = s => got += "login:" + s + ";";
            SDKCallback.doSDKLogoutCallback = s => got += "logout:" + s + ";";
            SDKCallback.doSDKSwitchAccountCallback = s => got += "switch:" + s + ";";
            callback.DoSdkLoginCallback("a");
            callback.DoSdkLogoutCallback("b");
            callback.DoSdkSwitchAccountCallback("c");
            Assert.Equal("login:a;logout:b;switch:c;", got);
        }

        [Fact]
        public void CameraAndGalleryReachTheActivity()
        {
            SDKCallback.OpenCamera();
            SDKCallback.GetPic();
            // The camera call receives persistentDataPath as its argument.
            Assert.Contains("Log: AndroidJavaObject com.unity3d.player.UnityPlayer.currentActivity.GetCamera(" + Application.persistentDataPath + ")", Logs);
            Assert.Contains("Log: AndroidJavaObject com.unity3d.player.UnityPlayer.currentActivity.OpenGallery()", Logs);
        }

        [Fact]
        public void ImagePathLoadsThePhotoIntoTheHeadIcon()
        {
            // A unique name per run keeps parallel or leftover files from colliding.
            string path = Path.Combine(Path.GetTempPath(), "sdkcallback-head-" + System.Guid.NewGuid().ToString("N") + ".png");
            byte[] png = HallTests.Png(40, 30);
            File.WriteAllBytes(path, png);
            try
            {
                Image head = new GameObject("head").AddComponent<Image>();
                SDKCallback.SetImg(head);
                callback.GetImagePath(path);
                // The photo is loaded over frames, so the test waits until the sprite appears.
                RunFramesUntil(() => head.sprite != null);

                Sprite photo = head.sprite;
                Assert.Same(head, SDKCallback.ImgHeadIcon);
                Assert.Equal(40, photo.texture.width);
                Assert.Equal(30, photo.texture.height);
                Assert.Equal(new Rect(0, 0, 40, 30), photo.rect);
                // ImgHeadIconByte holds exactly the bytes of the file.
                Assert.Equal(png, SDKCallback.ImgHeadIconByte);
                byte[] bytes = SDKCallback.ImgHeadIconByte;

                // A missing file and a null path must leave the sprite and the byte array as the
                // same instances.
                callback.GetImagePath(path + ".missing");
                callback.GetImagePath(null);
                int frames = 0;
                // Gives those two loads about 20 frames to complete before the check.
                RunFramesUntil(() => frames++ == 20);
                Assert.Same(photo, head.sprite);
                Assert.Same(bytes, SDKCallback.ImgHeadIconByte);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
