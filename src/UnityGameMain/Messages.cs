using System.Collections.Generic;

namespace UnityGameMain
{
    /// <summary>
    /// Commands that forms listen for through ReceiveMsgPool.
    /// </summary>
    public enum eMessageCmd : ushort
    {
        BaseOnOpen = 1,
    }

    /// <summary>
    /// A server response; body holds its JSON.
    /// </summary>
    public class RspHeader
    {
        public string body;
    }

    public class PackageList
    {
        public List<string> packages;
    }

    public class PoolResult
    {
        public bool success;
        public double poolAmount;
    }

    public static class Json
    {
        public static T Parse<T>(string json)
        {
            return LitJson.JsonMapper.ToObject<T>(json);
        }
    }
}
