/*
 * Small string helpers for testing emptiness, comparing without case and splitting while dropping
 * empty pieces.
 */
using System;

namespace SelvaZa.Utils.Helpers
{
    /// <summary>
    /// 字符串帮助类
    /// </summary>
    public static class StringHelper
    {
        #region 判断

        /// <summary>
        /// 是否为空（null、空串或只有空白），也可写成 str.IsEmpty()
        /// </summary>
        public static bool IsEmpty(this string str)
        {
            // Text made only of whitespace counts as empty, e.g. "  " gives true.
            return string.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// 两个字符串是否相同（不区分大小写）
        /// </summary>
        public static bool StringEquals(string str1, string str2)
        {
            // The comparison is ordinal; two nulls are equal, but null and "" are not.
            return string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region 拆分

        /// <summary>
        /// 按分隔符拆分，去掉空的部分；str 为 null 时返回空数组
        /// </summary>
        public static string[] SplitByNotEmpty(string str, string separator)
        {
            if (str == null) return new string[0];
            // Example: "a,,b" split on "," gives ["a","b"]; pieces that contain only whitespace
            // are kept.
            return str.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion
    }
}
