/*
 * Describes how one entity property maps to a table column. It is read from properties as an
 * annotation, and ModelAnalyReflect also creates new instances of it as the result of its
 * analysis.
 */
using System;

namespace SelvaZa.Framework.Common.Models.TableModel
{
    /// <summary>
    /// 实体属性的字段说明:字段名、主键、自增长、非空
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ModelAttribute : Attribute
    {
        /// <summary>
        /// Unset values are null or false; a null or empty ColumnName makes the analysis fall back
        /// to the property name.
        /// </summary>
        private string _ColumnName;
        private bool _IsPrimaryKey;
        private bool _IsIdentity;
        private bool _IsNotNull;

        /// <summary>
        /// 字段名,为空时取属性名
        /// </summary>
        public string ColumnName { get { return _ColumnName; } set { _ColumnName = value; } }
        /// <summary>
        /// 是否主键
        /// </summary>
        public bool IsPrimaryKey { get { return _IsPrimaryKey; } set { _IsPrimaryKey = value; } }
        /// <summary>
        /// 是否自增长(增加时不写入该字段)
        /// </summary>
        public bool IsIdentity { get { return _IsIdentity; } set { _IsIdentity = value; } }
        /// <summary>
        /// 是否不可为空
        /// </summary>
        public bool IsNotNull { get { return _IsNotNull; } set { _IsNotNull = value; } }
    }
}
