using System;

namespace SelvaZa.DbCore.Entitys
{
    /// <summary>
    /// 实体属性与数据库字段的对应
    /// 只有带此特性（且 IsNotField 为 false）的属性才是字段；ColumnName 为空时用属性名
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class EntityAttribute : Attribute
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 是否主键（修改时作为条件）
        /// </summary>
        public bool IsPrimaryKey { get; set; }

        /// <summary>
        /// 是否不能为空
        /// </summary>
        public bool IsNotNull { get; set; }

        /// <summary>
        /// 不是数据库字段（不读也不写）
        /// </summary>
        public bool IsNotField { get; set; }
    }
}
