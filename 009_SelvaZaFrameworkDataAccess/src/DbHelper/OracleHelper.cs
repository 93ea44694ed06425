/*
 * Gives DbHelperBase its Oracle connection, command and data adapter objects. Each one is created
 * on first read and then cached, so one helper instance keeps handing out the same three objects.
 */
using System.Data.Common;
using System.Data.OracleClient;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    public class OracleHelper : DbHelperBase
    {
        private OracleConnection _DBConnectionObj = null;
        private OracleCommand _DbCommandObj = null;
        private OracleDataAdapter _DbDataAdapterObj = null;

        public OracleHelper(string connStr)
            : base(connStr)
        {
        }

        protected override DbConnection DBConnectionObj
        {
            get 
            {
                if (_DBConnectionObj == null)
                {
                    // The connection string is read when the connection is first built; later
                    // changes to _ConnStr do not reach this cached connection.
                    _DBConnectionObj = new OracleConnection(this._ConnStr);
                }

                return _DBConnectionObj; 
            }
        }
        protected override DbCommand DbCommandObj
        {
            get
            {
                if (_DbCommandObj == null)
                {
                    _DbCommandObj = new OracleCommand();
                }

                return _DbCommandObj;
            }
        }
        protected override DbDataAdapter DbDataAdapterObj
        {
            get
            {
                if (this._DbDataAdapterObj == null)
                {
                    this._DbDataAdapterObj = new OracleDataAdapter();
                }

                return this._DbDataAdapterObj;
            }
        }
    }
}
