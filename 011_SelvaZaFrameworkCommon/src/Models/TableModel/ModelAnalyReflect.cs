/*
 * Derives table mapping data from an entity type by reflection. The table name is the simple class
 * name. Each public instance property with a public setter, a getter and no index parameters gets
 * a fresh ModelAttribute describing its column, keyed by property name. Values come from the
 * property's ModelAttribute, with the column name defaulting to the property name. An EntityField
 * attribute with the PrimaryKey option can also mark the key. When no property is marked as key, a
 * property named exactly Id becomes the key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SelvaZa.Framework.Common.EntityTableAttribute;

namespace SelvaZa.Framework.Common.Models.TableModel
{
    /// <summary>
    /// 通过反射分析实体类:
    /// 类名即表名;每个可读写的公共属性对应一个字段,字段名取ModelAttribute.ColumnName,未设置时取属性名;
    /// 主键由ModelAttribute.IsPrimaryKey或EntityField的PrimaryKey选项标记,都没有标记时取名为Id的属性;
    /// 自增长由ModelAttribute.IsIdentity标记
    /// </summary>
    public class ModelAnalyReflect : ModelAnaly
    {
        /// <summary>
        /// 未标记主键时作为主键的属性名
        /// </summary>
        private const string _DefaultKeyName = "Id";

        /// <summary>
        /// 取实体对应的表名(类名)
        /// </summary>
        public override string GetTableName<T>()
        {
            // Only the simple name is used, with no namespace and no attribute override.
            return typeof(T).Name;
        }

        /// <summary>
        /// 取实体的字段说明:属性名 - 字段说明
        /// </summary>
        public override Dictionary<string, ModelAttribute> GetModelAttribute<T>()
        {
            Dictionary<string, ModelAttribute> dictModel = new Dictionary<string, ModelAttribute>();
            bool hasKey = false;
            foreach (PropertyInfo pi in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // 只读、只写属性与索引器不对应字段
                if (!pi.CanRead || !pi.CanWrite || pi.GetSetMethod() == null || pi.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                ModelAttribute attr = (ModelAttribute)Attribute.GetCustomAttribute(pi, typeof(ModelAttribute));
                EntityFieldAttribute field = (EntityFieldAttribute)Attribute.GetCustomAttribute(pi, typeof(EntityFieldAttribute));

                // A new instance is built rather than returning attr itself, so the Id promotion
                // below changes only this result.
                ModelAttribute model = new ModelAttribute();
                model.ColumnName = pi.Name;
                if (attr != null)
                {
                    if (!string.IsNullOrEmpty(attr.ColumnName)) model.ColumnName = attr.ColumnName;
                    model.IsPrimaryKey = attr.IsPrimaryKey;
                    model.IsIdentity = attr.IsIdentity;
                    model.IsNotNull = attr.IsNotNull;
                }
                // The EntityField option forces the key flag on even when ModelAttribute sets
                // IsPrimaryKey to false.
                if (field != null && field.Option == EntityFieldOption.PrimaryKey)
                {
                    model.IsPrimaryKey = true;
                }
                if (model.IsPrimaryKey) hasKey = true;
                // Keys are property names, not column names; the column name lives in the value.
                dictModel.Add(pi.Name, model);
            }
            // 没有标记主键时,以Id属性为主键
            if (!hasKey && dictModel.ContainsKey(_DefaultKeyName))
            {
                dictModel[_DefaultKeyName].IsPrimaryKey = true;
            }
            return dictModel;
        }
    }
}
