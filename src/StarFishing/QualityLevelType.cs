namespace StarFishing
{
    /// <summary>
    /// 质量等级类型。
    /// </summary>
    public enum QualityLevelType
    {
        /// <summary>
        /// 等级_最快。
        /// </summary>
        Fastest,

        /// <summary>
        /// 等级_快速。
        /// </summary>
        Fast,

        /// <summary>
        /// 等级_一般。
        /// </summary>
        Simple,

        /// <summary>
        /// 等级_良好。
        /// </summary>
        Good,

        /// <summary>
        /// 等级_美观。
        /// </summary>
        Beautiful,

        /// <summary>
        /// 等级_极致。
        /// </summary>
        Fantastic,
    }
}
