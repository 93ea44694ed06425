using System.Reflection;

namespace SelvaZa.Framework.Common.Helpers
{
    /// <summary>
    /// 反射辅助类
    /// </summary>
    public class ReflectionHelper
    {
        /// <summary>
        /// 取类的公共实例属性,没有该属性时返回null
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="propertyName">属性名</param>
        /// <returns>属性信息</returns>
        public static PropertyInfo GetPropertyInfo<T>(string propertyName)
        {
            return typeof(T).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        }
    }
}
