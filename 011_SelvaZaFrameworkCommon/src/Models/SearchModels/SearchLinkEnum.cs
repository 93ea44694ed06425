namespace SelvaZa.Framework.Common.Models.SearchModels
{
    /// <summary>
    /// 查询条件之间的连接词
    /// </summary>
    public enum SearchLinkEnum
    {
        /// <summary>
        /// 并且
        /// </summary>
        And = 0,
        /// <summary>
        /// 或者
        /// </summary>
        Or = 1
    }
}
