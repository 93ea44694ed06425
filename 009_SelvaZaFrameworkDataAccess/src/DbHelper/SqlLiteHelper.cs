/*
 * Gives DbHelperBase its SQLite connection, command and adapter objects. Nothing is cached: every
 * property read builds a new object, so two reads never return the same instance.
 */
using System.Data.Common;
using System.Data.SQLite;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    public class SqlLiteHelper : DbHelperBase
    {
        public SqlLiteHelper(string connStr)
            : base(connStr)
        {
        }

        protected override DbConnection DBConnectionObj
        {
            get { return new SQLiteConnection(this._ConnStr); }
        }
        protected override DbCommand DbCommandObj
        {
            get { return new SQLiteCommand();  }
        }
        protected override DbDataAdapter DbDataAdapterObj
        {
            get { return new SQLiteDataAdapter(); }
        }
    }
}
