/*
 * Thin wrappers over System.Uri percent-encoding, which turn arbitrary text into URI-component
 * form and back.
 */
namespace StarFishing
{
    /// <summary> 网络辅助工具。</summary>
    public static class WebUtility
    {
        /// <summary> 对字符串进行编码。</summary>
        /// <param name="stringToEscape">要编码的字符串。</param>
        /// <returns>编码完成的字符串。</returns>
        public static string EscapeString(string stringToEscape)
        {
            // Reserved characters become percent-escapes; for example, a space becomes %20.
            return System.Uri.EscapeDataString(stringToEscape);
        }

        /// <summary> 对字符串进行解码。</summary>
        /// <param name="stringToUnescape">要解码的字符串。</param>
        /// <returns>解码完成的字符串。</returns>
        public static string UnescapeString(string stringToUnescape)
        {
            // Reverses EscapeString by turning percent-escapes back into characters.
            return System.Uri.UnescapeDataString(stringToUnescape);
        }
    }
}
