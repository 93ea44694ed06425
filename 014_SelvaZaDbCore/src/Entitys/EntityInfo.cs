/*
 * Maps an entity class to its table, using the class name as the table name. Each public instance
 * property that carries EntityAttribute without IsNotField becomes a column. Metadata is built
 * once per type and cached, so Columns keeps one order that both SELECT lists and reader positions
 * rely on. EntityColumn moves values between properties and the database, turning null into DBNull
 * on the way out and converting values read back to the property type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SelvaZa.DbCore.Entitys
{
    /// <summary>
    /// 实体类与表的对应：表名为类名，字段取自 EntityAttribute
    /// </summary>
    internal class EntityInfo
    {
        #region 缓存

        private static readonly ConcurrentDictionary<Type, EntityInfo> _Cache = new ConcurrentDictionary<Type, EntityInfo>();

        /// <summary>
        /// 取得实体类的对应信息
        /// </summary>
        public static EntityInfo Get(Type type)
        {
            // Under concurrent calls the factory may run more than once, but only one instance is
            // stored and returned to every caller.
            return _Cache.GetOrAdd(type, t => new EntityInfo(t));
        }

        #endregion

        #region 属性

        /// <summary>
        /// 表名（类名）
        /// </summary>
        public string TableName { get; }

        /// <summary>
        /// 字段列表
        /// </summary>
        public List<EntityColumn> Columns { get; }

        /// <summary>
        /// 主键字段
        /// </summary>
        public List<EntityColumn> Keys { get; }

        #endregion

        private EntityInfo(Type type)
        {
            TableName = type.Name;
            Columns = new List<EntityColumn>();
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var attr = p.GetCustomAttribute<EntityAttribute>(true);
                if (attr == null || attr.IsNotField) continue;
                // An empty ColumnName falls back to the property name, and the attribute is also
                // found when it is inherited.
                Columns.Add(new EntityColumn(p, string.IsNullOrEmpty(attr.ColumnName) ? p.Name : attr.ColumnName, attr.IsPrimaryKey));
            }
            // Keys is a subset of Columns in the same order.
            Keys = Columns.Where(s => s.IsPrimaryKey).ToList();
        }

        /// <summary>
        /// 按属性找字段，不是字段时为 null
        /// </summary>
        public EntityColumn Find(MemberInfo member)
        {
            // Matches by property name only, and the match is case-sensitive.
            return Columns.FirstOrDefault(s => s.Property.Name == member.Name);
        }

        /// <summary>
        /// 带表名的字段名，如 `Sys_Menu`.`Id`
        /// </summary>
        public string FullName(EntityColumn col)
        {
            return Quote(TableName) + "." + Quote(col.ColumnName);
        }

        /// <summary>
        /// 加上反引号
        /// </summary>
        public static string Quote(string name)
        {
            // Backticks inside the name are doubled: a`b becomes `a``b`.
            return "`" + name.Replace("`", "``") + "`";
        }
    }

    /// <summary>
    /// 实体的一个字段
    /// </summary>
    internal class EntityColumn
    {
        public EntityColumn(PropertyInfo property, string columnName, bool isPrimaryKey)
        {
            Property = property;
            ColumnName = columnName;
            IsPrimaryKey = isPrimaryKey;
        }

        public PropertyInfo Property { get; }
        public string ColumnName { get; }
        public bool IsPrimaryKey { get; }

        /// <summary>
        /// 写入参数的值
        /// </summary>
        public object GetValue(object entity)
        {
            // Null property values become DBNull so the parameter carries SQL NULL.
            return Property.GetValue(entity) ?? DBNull.Value;
        }

        /// <summary>
        /// 把读出的值转成属性的类型后赋值（经 set，所以会记下变更）
        /// </summary>
        public void SetValue(object entity, object value)
        {
            Type type = Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType;
            if (value == null || value is DBNull)
            {
                // Nullable and reference-type properties are set to null; for a plain value-type
                // property the setter is not called at all.
                if (type != Property.PropertyType || !type.IsValueType) Property.SetValue(entity, null);
                return;
            }
            if (!type.IsInstanceOfType(value))
                value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            Property.SetValue(entity, value);
        }
    }
}
