/*
 * Marks an entity property with a descriptive field name and an option that says whether it is the
 * primary key. The one-argument constructor chains to the two-argument one with
 * EntityFieldOption.None. Both values are stored only at construction and are read back through
 * read-only properties. AllowMultiple is false, so a property carries at most one.
 */
using System;

namespace SelvaZa.Framework.Common.EntityTableAttribute
{
    /// <summary>
    /// 实体属性对应的字段(名称为说明用,字段名仍取属性名;选项可标记主键)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class EntityFieldAttribute : Attribute
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">字段名</param>
        public EntityFieldAttribute(string name)
            : this(name, EntityFieldOption.None)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="option">字段选项</param>
        public EntityFieldAttribute(string name, EntityFieldOption option)
        {
            // These fields are set only here; nothing changes them after construction.
            _Name = name;
            _Option = option;
        }

        private string _Name;
        private EntityFieldOption _Option;

        /// <summary>
        /// 字段名
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// 字段选项
        /// </summary>
        public EntityFieldOption Option
        {
            get { return _Option; }
        }
    }
}
