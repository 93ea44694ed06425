/*
 * Supplies the SQL Server connection, command and data adapter returned by the DbHelperBase
 * overrides below. Each object is created on first access and then reused, so a helper instance
 * works through one connection and one command for its whole life. The connection uses the string
 * passed to the constructor, held in the base class.
 */
using System.Data.SqlClient;
using System.Data.Common;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    /// <summary>
    /// 微软SQLServer数据库操作类
    /// </summary>
    public class SQLHelper : DbHelperBase
    {
        private SqlConnection _DBConnectionObj;
        private SqlCommand _DbCommandObj;
        private SqlDataAdapter _DbDataAdapterObj;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connStr"></param>
        public SQLHelper(string connStr) : base(connStr)
        { }

        /// <summary>
        /// 获取DbConnection
        /// </summary>
        protected override DbConnection DBConnectionObj
        {
            get
            {
                // Created once from the stored connection string; every later access shares it.
                if (_DBConnectionObj == null)
                {
                    _DBConnectionObj = new SqlConnection(_ConnStr);
                }
                return _DBConnectionObj;
            }
        }

        /// <summary>
        /// 获取DbCommand
        /// </summary>
        protected override DbCommand DbCommandObj
        {
            get
            {
                if (_DbCommandObj == null)
                {
                    // One command object is reused for all statements run by this helper.
                    _DbCommandObj = new SqlCommand();
                }
                return _DbCommandObj;
            }
        }

        /// <summary>
        /// 获取DbDataAdapter
        /// </summary>
        protected override DbDataAdapter DbDataAdapterObj
        {
            get
            {
                if (_DbDataAdapterObj == null)
                {
                    // Created empty on first access.
                    _DbDataAdapterObj = new SqlDataAdapter();
                }
                return _DbDataAdapterObj;
            }
        }
    }
}
