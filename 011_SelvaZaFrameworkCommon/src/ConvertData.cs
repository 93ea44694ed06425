using System;

namespace SelvaZa.Framework.Common
{
    /// <summary>
    /// 数据转换类
    /// </summary>
    public class ConvertData
    {
        /// <summary>
        /// 将字符串(枚举名称,不区分大小写,或枚举的数值)转换为枚举
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="enumStr">字符串</param>
        /// <returns>枚举值</returns>
        public static T StringToEnum<T>(string enumStr) where T : struct
        {
            return (T)Enum.Parse(typeof(T), enumStr.Trim(), true);
        }
    }
}
