/*
 * Reads and writes an object's public instance properties by name, with DataRow columns also
 * supported for reads. Incoming values are converted to the property's type before they are
 * assigned. Writes first resolve a public settable property through GetWritableProperty and then
 * convert the value through ChangeType. ChangeType turns null, DBNull and blank text for value
 * types into null, so such a property ends up at its default value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace SelvaZa.Utils.Helpers
{
    /// <summary>
    /// 反射帮助类：按名称读写对象的公共属性
    /// </summary>
    public static class ReflectionHelper
    {
        #region 读取

        /// <summary>
        /// 取属性的值；obj 为 DataRow 时取同名列的值，为 DataRowView 等自带属性描述的对象时取其描述的属性；
        /// 没有该属性（列）时为 null
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            // A null object or an empty name gives null instead of throwing.
            if (obj == null || string.IsNullOrEmpty(propertyName)) return null;
            // A DataRow's own properties are not its columns, so the name is looked up in the
            // row's table; a missing column gives null.
            if (obj is DataRow dr)
                return dr.Table.Columns.Contains(propertyName) ? dr[propertyName] : null;
            // TypeDescriptor honours objects that describe their own properties, such as
            // DataRowView, and Find with true matches the name ignoring case.
            PropertyDescriptor pd = TypeDescriptor.GetProperties(obj).Find(propertyName, true);
            return pd?.GetValue(obj);
        }

        /// <summary>
        /// 取所有可读公共属性的名称与值
        /// </summary>
        public static Dictionary<string, object> GetPropertyNameAndValue(object obj)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (obj == null) return dict;
            foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers are skipped because reading them needs arguments; properties without a
                // getter are skipped too.
                if (p.CanRead && p.GetIndexParameters().Length == 0) dict[p.Name] = p.GetValue(obj);
            }
            return dict;
        }

        #endregion

        #region 赋值

        /// <summary>
        /// 按字典的键给同名的可写公共属性赋值（值转成属性的类型）；没有的属性跳过
        /// </summary>
        public static void SetPropertyValue(object obj, Dictionary<string, object> dict)
        {
            if (obj == null || dict == null) return;
            foreach (var item in dict)
            {
                PropertyInfo p = GetWritableProperty(obj, item.Key);
                // The key must match the property name exactly, including case; keys with no
                // writable property of that name are ignored.
                if (p != null) p.SetValue(obj, ChangeType(item.Value, p.PropertyType));
            }
        }

        /// <summary>
        /// 给属性赋默认值：有 DefaultValueAttribute 时取它的值，否则为类型的默认值
        /// </summary>
        public static void SetPropertyDefaultValue(object obj, string propertyName)
        {
            PropertyInfo p = GetWritableProperty(obj, propertyName);
            if (p == null) return;
            var attr = p.GetCustomAttribute<DefaultValueAttribute>(true);
            // Example: DefaultValue("5") on an int property is converted to 5; with no attribute
            // an int gets 0 and a string gets null.
            object value = attr != null ? ChangeType(attr.Value, p.PropertyType)
                : (p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
            p.SetValue(obj, value);
        }

        #endregion

        #region 私有方法

        private static PropertyInfo GetWritableProperty(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName)) return null;
            PropertyInfo p = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            // Read-only properties are treated as missing, so callers skip them.
            return p != null && p.CanWrite ? p : null;
        }

        /// <summary>
        /// 把值转成指定类型；null、DBNull 与值类型的空文本转成 null（值类型赋值时即为默认值）
        /// </summary>
        private static object ChangeType(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            // For int? the conversion targets int, and a null result can still be assigned to the
            // nullable property.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value)) return value;
            // Example: "  " for an int or int? property gives null; PropertyInfo.SetValue with
            // null on a non-nullable value type stores its default, 0.
            if (t.IsValueType && value is string s && s.Trim().Length == 0) return null;
            // Enum text is parsed ignoring case, and numbers are mapped with Enum.ToObject.
            if (t.IsEnum) return value is string es ? Enum.Parse(t, es, true) : Enum.ToObject(t, value);
            // Everything else goes through Convert.ChangeType with the current culture, e.g. "12"
            // becomes 12 for an int property.
            return Convert.ChangeType(value, t);
        }

        #endregion
    }
}
