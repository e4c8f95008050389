using UnityEngine;

namespace StarFishing
{
    /// <summary>
    /// Entry to the game's built-in data.
    /// </summary>
    public static class GameEntry
    {
        public static BuiltinDataComponent BuiltinData { get; } = new BuiltinDataComponent();
    }

    /// <summary>
    /// Data that ships with the build, read from Resources/BuildInfo.json.
    /// </summary>
    public class BuiltinDataComponent
    {
        public BuildInfo BuildInfo { get; } = UnityGameMain.Json.Parse<BuildInfo>(Resources.Load<TextAsset>("BuildInfo").text);
    }

    public class BuildInfo
    {
        /// <summary>
        /// The channel this build was made for; it picks the update download address.
        /// </summary>
        public string ChannelCode;

        /// <summary>
        /// Address that downloaded files, such as head images, are relative to.
        /// </summary>
        public string UpdatePrefixUri;

        public string CenterServerIp;
    }
}
