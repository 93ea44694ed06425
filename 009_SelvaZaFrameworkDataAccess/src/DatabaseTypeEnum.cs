namespace SelvaZa.Framework.DataAccess
{
    /// <summary>
    /// 数据类型枚举
    /// </summary>
    public enum DatabaseTypeEnum
    {
        /// <summary>
        /// 微软的SQLServer
        /// </summary>
        SQLServer = 1,
        /// <summary>
        /// SQLite数据库
        /// </summary>
        SQLite = 2,
        /// <summary>
        /// Oracle
        /// </summary>
        Oracle = 3,
        /// <summary>
        /// 开源的MySQL
        /// </summary>
        MySQL = 4,
        /// <summary>
        /// OleDb驱动的
        /// </summary>
        OleDb = 5
    }
}
