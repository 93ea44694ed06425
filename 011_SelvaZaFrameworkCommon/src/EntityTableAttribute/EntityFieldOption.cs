namespace SelvaZa.Framework.Common.EntityTableAttribute
{
    /// <summary>
    /// 字段选项
    /// </summary>
    public enum EntityFieldOption
    {
        /// <summary>
        /// 普通字段
        /// </summary>
        None = 0,
        /// <summary>
        /// 主键
        /// </summary>
        PrimaryKey = 1
    }
}
