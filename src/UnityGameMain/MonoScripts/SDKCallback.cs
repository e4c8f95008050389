using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreEntry;
using SDK;
using SimpleJSON;
using UnityGameMain;
using UnityEngine.UI;
using UnityEngine.Experimental.Rendering;
using Object = UnityEngine.Object;
using static ILRuntime.Runtime.Stack.StackObject;
using StarFishing;
using OWSkin;


namespace UnityGameMain.MonoScripts
{
    public partial class SDKCallback : MonoBehaviour
    {
        /// <summary>
        /// Parameterless callback type for the SDK hooks that script code assigns through the
        /// bindings.
        /// </summary>
        public delegate void VoidDelegate();
        public static VoidDelegate doSDKLoginCallback;
        public static VoidDelegate doSDKSwitchAccountCallback;
        public static VoidDelegate doSDKLogoutCallback;

        public static VoidDelegate doWXLoginCallback;
        public static VoidDelegate doQQLoginCallback;

        #region 获取图片上传

        /// <summary>
        /// Stores the target image in a shared static field, so only the last image set is kept.
        /// </summary>
        public static void SetImg(Image img)
        {
            image = img;
        }

        public static void OpenCamera()
        {
            NativeCaller.openCamera();
        }

        public static void GetPic()
        {
            NativeCaller.getPic();
        }

        #endregion
    }
}
