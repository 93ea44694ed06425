namespace SelvaZa.DbCore.Cores
{
    /// <summary>
    /// 新增、修改、删除的结果
    /// </summary>
    public class DbResult
    {
        internal DbResult(int rowCount)
        {
            RowCount = rowCount;
        }

        /// <summary>
        /// 影响的行数
        /// </summary>
        public int RowCount { get; }
    }
}
