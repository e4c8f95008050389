// Stand-in for the ShareSDK sign-in service (cn.sharesdk.unity3d). It is not ShareSDK and signs in to
// nothing: Authorize answers at once through authHandler with a credential it issues itself.
using System;
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        QQ = 24,
        WeChat = 22,
    }

    public enum ResponseState
    {
        Begin,
        Success,
        Fail,
        Cancel,
    }

    public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

    public class ShareSDK : MonoBehaviour
    {
        int m_RequestId;

        public EventHandler authHandler;

        /// <summary>Signs in on the platform: the handler gets a new access token, and an openid for WeChat.</summary>
        public int Authorize(PlatformType platform)
        {
            int reqID = ++m_RequestId;
            Hashtable credential = new Hashtable { ["access_token"] = Guid.NewGuid().ToString("N") };
            if (platform == PlatformType.WeChat)
            {
                credential["openid"] = Guid.NewGuid().ToString("N");
            }
            authHandler?.Invoke(reqID, ResponseState.Success, platform, new Hashtable { ["credential"] = credential });
            return reqID;
        }
    }
}
