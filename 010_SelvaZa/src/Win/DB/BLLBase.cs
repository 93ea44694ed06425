/*
 * Gives business classes one shared DbContext, built lazily from a named connection string, plus a
 * join clause that subclasses can override for list and search queries.
 */
using System.Configuration;
using SelvaZa.DbCore;

namespace SelvaZa.Win.DB
{
    /// <summary>
    /// 业务层基类
    /// </summary>
    public class BLLBase
    {
        #region 数据库

        /// <summary>
        /// 程序配置文件 connectionStrings 中连接串的名称
        /// </summary>
        public const string ConnectionName = "SelvaZaWin";

        private static DbContext _DB;

        /// <summary>
        /// 数据库（SelvaZa.Win 库，连接串取自配置文件的 SelvaZaWin）
        /// </summary>
        protected static DbContext DB
        {
            get
            {
                // The context is created on first use and shared by all subclasses; a missing
                // entry throws on every access, because _DB then stays null.
                if (_DB == null)
                {
                    var conn = ConfigurationManager.ConnectionStrings[ConnectionName];
                    if (conn == null) throw new ConfigurationErrorsException("配置文件中没有连接串 " + ConnectionName);
                    _DB = new DbContext(conn.ConnectionString);
                }
                return _DB;
            }
        }

        /// <summary>
        /// 列表查询与高级搜索共用的关联语句（跟在本表之后，见 DbContext.Query），默认没有
        /// </summary>
        public virtual string ADJoinSql
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
