namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// Table kinds used in code generation. None (0) is the fallback from ModelTable.StringToEnum.
    /// </summary>
    public enum TableTypeEnum
    {
        /// <summary>
        /// 未定义
        /// </summary>
        None= 0,
        /// <summary>
        /// 表
        /// </summary>
        Table =1,
        /// <summary>
        /// 视图
        /// </summary>
        View=2
    }
}
