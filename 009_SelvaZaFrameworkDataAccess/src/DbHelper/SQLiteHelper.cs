using System.Data.SQLite;
using System.Data.Common;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    /// <summary>
    /// SQLite数据库操作类
    /// </summary>
    public class SQLiteHelper : DbHelperBase
    {
        /// <summary>
        /// One connection, command and adapter are kept for each helper instance and reused.
        /// </summary>
        private SQLiteConnection _DBConnectionObj;
        private SQLiteCommand _DbCommandObj;
        private SQLiteDataAdapter _DbDataAdapterObj;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connStr"></param>
        public SQLiteHelper(string connStr) : base(connStr)
        { }

        /// <summary>
        /// 获取DbConnection
        /// </summary>
        protected override DbConnection DBConnectionObj
        {
            get
            {
                // Built on first access from the connection string given to the constructor, and
                // again once disposed (BuildCode disposes it), as SQLite cannot reopen that one.
                if (_DBConnectionObj == null)
                {
                    _DBConnectionObj = new SQLiteConnection(_ConnStr);
                    _DBConnectionObj.Disposed += (sender, e) => _DBConnectionObj = null;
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
                // A single shared command; concurrent use of one helper shares its state.
                if (_DbCommandObj == null)
                {
                    _DbCommandObj = new SQLiteCommand();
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
                // Created without a command; one is assigned elsewhere before filling.
                if (_DbDataAdapterObj == null)
                {
                    _DbDataAdapterObj = new SQLiteDataAdapter();
                }
                return _DbDataAdapterObj;
            }
        }
    }
}
