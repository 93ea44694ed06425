/*
 * Supplies the MySQL connection, command and data adapter that the DbHelperBase overrides below
 * return. Each object is created on first access and then reused for the helper's life, so every
 * call through one helper shares a single connection and command. The connection is built from the
 * string passed to the constructor and kept in the base class.
 */
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using MySql;
using MySql.Data.MySqlClient;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    /// <summary>
    /// MySQL数据库操作类
    /// </summary>
    public class MySqlDbHelper : DbHelperBase
    {
        private MySqlConnection _DBConnectionObj;
        private MySqlCommand _DbCommandObj;
        private MySqlDataAdapter _DbDataAdapterObj;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connStr"></param>
        public MySqlDbHelper(string connStr) : base(connStr)
        { }

        /// <summary>
        /// 获取DbConnection
        /// </summary>
        protected override DbConnection DBConnectionObj
        {
            get
            {
                // Built once from the constructor's connection string; later accesses return the
                // same object.
                if (_DBConnectionObj == null)
                {
                    _DBConnectionObj = new MySqlConnection(_ConnStr);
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
                // A single command object is reused for every statement run through this helper.
                if (_DbCommandObj == null)
                {
                    _DbCommandObj = new MySqlCommand();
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
                    // The adapter is created empty; any command it needs is not attached here.
                    _DbDataAdapterObj = new MySqlDataAdapter();
                }
                return _DbDataAdapterObj;
            }
        }
    }
}
