using System;

namespace SelvaZa.Framework.DataAccess.DataRoute
{
    /// <summary>
    /// 类型及所对应的路由
    /// </summary>
    public class TypeRoute
    {
        /// <summary>
        /// 字段类型
        /// </summary>
        public Type FieldType { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        public object DefaultValue { get; set; }
        /// <summary>
        /// 强制使用默认值
        /// </summary>
        public bool IsMustDefault { get; set; }
    }
}
