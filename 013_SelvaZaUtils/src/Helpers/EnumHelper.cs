using System;

namespace SelvaZa.Utils.Helpers
{
    /// <summary>
    /// 枚举帮助类
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 把枚举名（不区分大小写）或数值的文本转成枚举
        /// </summary>
        /// <param name="str">文本</param>
        /// <param name="value">转换成功时为结果，失败时为枚举的默认值（0）</param>
        /// <returns>是否转换成功</returns>
        public static bool StringToEnum<T>(string str, out T value) where T : struct
        {
            return Enum.TryParse(str, true, out value);
        }
    }
}
