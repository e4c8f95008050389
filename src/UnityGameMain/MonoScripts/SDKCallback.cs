using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreEntry;
using UnityGameMain;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using static ILRuntime.Runtime.Stack.StackObject;
using StarFishing;


namespace UnityGameMain.MonoScripts
{
    public partial class SDKCallback : MonoBehaviour
    {
        #region 获取图片上传

        #endregion
    }
}
