/*
 * Supplies the OleDb connection, command and data adapter returned by the DbHelperBase overrides
 * below. Each is created on first access and reused for the helper's life, so all work through one
 * helper shares one connection and one command. The connection string given to the constructor is
 * kept in the base class and read when the connection is first built.
 */
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    /// <summary>
    /// OleDb数据库操作类
    /// </summary>
    public class OleDbHelper : DbHelperBase
    {
        private OleDbConnection _DBConnectionObj;
        private OleDbCommand _DbCommandObj;
        private OleDbDataAdapter _DbDataAdapterObj;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connStr"></param>
        public OleDbHelper(string connStr) : base(connStr)
        { }

        /// <summary>
        /// 获取DbConnection
        /// </summary>
        protected override DbConnection DBConnectionObj
        {
            get
            {
                // Built once from the stored connection string and returned on every later access.
                if (_DBConnectionObj == null)
                {
                    _DBConnectionObj = new OleDbConnection(_ConnStr);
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
                // The same command object serves every statement this helper runs.
                if (_DbCommandObj == null)
                {
                    _DbCommandObj = new OleDbCommand();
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
                // Created without a select command.
                if (_DbDataAdapterObj == null)
                {
                    _DbDataAdapterObj = new OleDbDataAdapter();
                }
                return _DbDataAdapterObj;
            }
        }
    }
}
