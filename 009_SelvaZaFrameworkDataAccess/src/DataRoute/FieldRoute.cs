namespace SelvaZa.Framework.DataAccess.DataRoute
{
    /// <summary>
    /// 字段的路由
    /// </summary>
    public class FieldRoute
    {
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
