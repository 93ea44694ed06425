/*
 * Attaches a descriptive table name to an entity class. The name is set once in the constructor
 * and read back through the read-only Name property, and a class may carry the attribute only
 * once.
 */
using System;

namespace SelvaZa.Framework.Common.EntityTableAttribute
{
    /// <summary>
    /// 实体对应的数据表名(说明用,表名仍取类名)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class EntityTableAttribute : Attribute
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">表名</param>
        public EntityTableAttribute(string name)
        {
            _Name = name;
        }

        private string _Name;
        /// <summary>
        /// 表名
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }
    }
}
