using System.Data.OleDb;
using System.Data.Common;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    /// <summary>
    /// Returns a new connection, command and adapter on every property read. Nothing is cached.
    /// </summary>
    public class OleDbHelper : DbHelperBase
    {
        /// <summary>
        /// 采用OleDB驱动
        /// </summary>
        public OleDbHelper(string connStr)
            : base(connStr)
        {
        }

        protected override DbConnection DBConnectionObj
        {
            get 
            {
                // Each read gives a fresh, unopened connection, which the caller owns and must
                // dispose.
                return new OleDbConnection(this._ConnStr);
            }
        }
        protected override DbCommand DbCommandObj
        {
            get 
            {
                return new OleDbCommand();
            }
        }
        protected override DbDataAdapter DbDataAdapterObj
        {
            get 
            {
                return new OleDbDataAdapter();
            }
        }
    }
}
