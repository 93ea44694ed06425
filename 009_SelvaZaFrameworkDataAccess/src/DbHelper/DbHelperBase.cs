/*
 * Executes SQL through provider-neutral ADO.NET objects that a subclass supplies. Each public call
 * runs OpenConnection, CreateCommand and the execution, and every call except GetDataReader then
 * runs CloseConnection. At each of those steps, the two private transaction fields decide whether
 * a per-call connection or the connection held by a transaction is used. TransStart must come
 * before the statements that should join a transaction. TransCommit or TransRollback must follow
 * to release that connection. The transaction state lives in instance fields, so it applies to
 * every call made on the same instance.
 */
using System.Data;
using System.Data.Common;

namespace SelvaZa.Framework.DataAccess.DbHelper
{
    /// <summary>
    /// 数据库操作基类:子类提供连接、命令与适配器三个对象,本类执行SQL与事务。
    /// 子类可以一直返回同一个对象(如MySqlDbHelper),也可以每次返回新对象(如SqlLiteHelper),
    /// 所以每次操作只取一次连接与命令;事务期间一直使用开启事务时的连接;
    /// 非事务时操作完即关闭连接,返回的DataReader关闭时关闭其连接。
    /// </summary>
    public abstract class DbHelperBase
    {
        #region 构造函数
        /// <summary>
        /// 连接字符串
        /// </summary>
        protected string _ConnStr;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connStr">连接字符串</param>
        public DbHelperBase(string connStr)
        {
            // Kept as given; CurrentConnection copies it onto the connection each time it finds
            // that connection closed.
            _ConnStr = connStr;
        }
        #endregion

        #region 子类提供的对象
        /// <summary>
        /// 数据库连接
        /// </summary>
        protected abstract DbConnection DBConnectionObj { get; }

        /// <summary>
        /// 数据库命令
        /// </summary>
        protected abstract DbCommand DbCommandObj { get; }

        /// <summary>
        /// 数据适配器
        /// </summary>
        protected abstract DbDataAdapter DbDataAdapterObj { get; }
        #endregion

        #region 私有变量
        /// <summary>
        /// 事务的连接
        /// </summary>
        private DbConnection _TransConnection;

        /// <summary>
        /// 当前事务
        /// </summary>
        private DbTransaction _Transaction;
        #endregion

        #region 连接
        /// <summary>
        /// 当前连接:事务中为事务的连接,否则为子类提供的连接
        /// (未打开时重设连接字符串,连接被释放过或打开后隐去了密码也能再打开)
        /// </summary>
        public DbConnection CurrentConnection
        {
            get
            {
                // Inside a transaction the held connection is returned without reading
                // DBConnectionObj, so every call joins the same transaction even when the subclass
                // builds a new connection on each read.
                if (_Transaction != null) return _TransConnection;
                // DBConnectionObj is read only once, because a subclass may return a new object on
                // every read, and the state check, the assignment and the return must all apply to
                // the same object.
                DbConnection conn = DBConnectionObj;
                if (conn.State == ConnectionState.Closed)
                {
                    // The string is only set while the connection is closed; an open connection
                    // keeps the string it was opened with.
                    conn.ConnectionString = _ConnStr;
                }
                return conn;
            }
        }

        /// <summary>
        /// 取一次连接并打开
        /// </summary>
        private DbConnection OpenConnection()
        {
            DbConnection conn = CurrentConnection;
            // Inside a transaction the held connection is already open, so Open is skipped; a
            // connection that is open for any other reason is also used as it is.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            return conn;
        }

        /// <summary>
        /// 非事务时关闭连接
        /// </summary>
        private void CloseConnection(DbConnection conn)
        {
            // Inside a transaction the connection must stay open until TransCommit or
            // TransRollback reach EndTrans.
            if (_Transaction == null)
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 在连接上准备命令
        /// </summary>
        private DbCommand CreateCommand(DbConnection conn, string sqlText, CommandType cmdType, DbParameter[] dbParams)
        {
            DbCommand cmd = DbCommandObj;
            cmd.Connection = conn;
            // This is null outside a transaction, which also clears any transaction left on a
            // command object that the subclass reuses.
            cmd.Transaction = _Transaction;
            cmd.CommandText = sqlText;
            cmd.CommandType = cmdType;
            // Clearing first drops parameters left on a reused command object by an earlier call;
            // with a null array the command runs without parameters.
            cmd.Parameters.Clear();
            if (dbParams != null)
            {
                cmd.Parameters.AddRange(dbParams);
            }
            return cmd;
        }
        #endregion

        #region 执行
        /// <summary>
        /// 执行SQL语句,返回受影响行数
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="dbParams">参数</param>
        public int ExecNonQuery(string sqlText, params DbParameter[] dbParams)
        {
            return ExecNonQuery(sqlText, CommandType.Text, dbParams);
        }

        /// <summary>
        /// 执行命令(SQL语句或存储过程),返回受影响行数
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="dbParams">参数</param>
        public int ExecNonQuery(string cmdText, CommandType cmdType, params DbParameter[] dbParams)
        {
            DbConnection conn = OpenConnection();
            try
            {
                DbCommand cmd = CreateCommand(conn, cmdText, cmdType, dbParams);
                int count = cmd.ExecuteNonQuery();
                // Clearing after execution detaches the caller's DbParameter objects from this
                // command, so the same instances can be passed to a later call; some providers
                // refuse a parameter that another collection still holds.
                cmd.Parameters.Clear();
                return count;
            }
            finally
            {
                CloseConnection(conn);
            }
        }

        /// <summary>
        /// 执行SQL语句,返回第一行第一列
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="dbParams">参数</param>
        public object GetScalar(string sqlText, params DbParameter[] dbParams)
        {
            return GetScalar(sqlText, CommandType.Text, dbParams);
        }

        /// <summary>
        /// 执行命令,返回第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="dbParams">参数</param>
        public object GetScalar(string cmdText, CommandType cmdType, params DbParameter[] dbParams)
        {
            DbConnection conn = OpenConnection();
            try
            {
                DbCommand cmd = CreateCommand(conn, cmdText, cmdType, dbParams);
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return obj;
            }
            finally
            {
                CloseConnection(conn);
            }
        }

        /// <summary>
        /// 执行SQL语句,返回DataTable
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="dbParams">参数</param>
        public DataTable GetDataTable(string sqlText, params DbParameter[] dbParams)
        {
            return GetDataTable(sqlText, CommandType.Text, dbParams);
        }

        /// <summary>
        /// 执行命令,返回DataTable
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="dbParams">参数</param>
        public DataTable GetDataTable(string cmdText, CommandType cmdType, params DbParameter[] dbParams)
        {
            DbConnection conn = OpenConnection();
            try
            {
                DbCommand cmd = CreateCommand(conn, cmdText, cmdType, dbParams);
                // Fill opens and closes a closed connection on its own, but here it finds the
                // connection open and leaves it open, so closing stays with the finally below.
                DbDataAdapter adapter = DbDataAdapterObj;
                adapter.SelectCommand = cmd;
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                cmd.Parameters.Clear();
                return dt;
            }
            finally
            {
                CloseConnection(conn);
            }
        }

        /// <summary>
        /// 执行SQL语句,返回DataReader(非事务时,关闭DataReader即关闭连接)
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="dbParams">参数</param>
        public DbDataReader GetDataReader(string sqlText, params DbParameter[] dbParams)
        {
            return GetDataReader(sqlText, CommandType.Text, CommandBehavior.Default, dbParams);
        }

        /// <summary>
        /// 执行命令,返回DataReader(非事务时,关闭DataReader即关闭连接)
        /// </summary>
        /// <param name="cmdText">SQL语句或存储过程名</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="behavior">读取方式</param>
        /// <param name="dbParams">参数</param>
        public DbDataReader GetDataReader(string cmdText, CommandType cmdType, CommandBehavior behavior, params DbParameter[] dbParams)
        {
            DbConnection conn = OpenConnection();
            // There is no finally here: on success the open connection goes out with the reader,
            // and only a failure before the reader is returned closes it here.
            try
            {
                DbCommand cmd = CreateCommand(conn, cmdText, cmdType, dbParams);
                // 事务的连接要留到提交或回滚
                if (_Transaction == null)
                    behavior |= CommandBehavior.CloseConnection;
                else
                    behavior &= ~CommandBehavior.CloseConnection;
                // Example: passing CommandBehavior.SingleRow outside a transaction runs SingleRow
                // | CloseConnection, so disposing the reader closes the connection; inside a
                // transaction the same call runs with SingleRow alone.
                return cmd.ExecuteReader(behavior);
            }
            catch
            {
                // CloseConnection does nothing inside a transaction, so a failed reader leaves the
                // transaction and its connection untouched.
                CloseConnection(conn);
                throw;
            }
        }
        #endregion

        #region 事务
        /// <summary>
        /// 开启事务:取一个连接并在提交或回滚前一直使用它
        /// </summary>
        public void TransStart()
        {
            // The connection is opened before _Transaction is set, so OpenConnection still takes
            // it from DBConnectionObj; after that it is the connection every call uses until
            // EndTrans.
            DbConnection conn = OpenConnection();
            _Transaction = conn.BeginTransaction();
            _TransConnection = conn;
        }

        /// <summary>
        /// 提交事务(没有开启的事务时不做任何事)
        /// </summary>
        public void TransCommit()
        {
            if (_Transaction == null) return;
            try
            {
                _Transaction.Commit();
            }
            finally
            {
                // This runs in a finally so that a failing Commit still clears the transaction
                // state and closes the connection before the exception propagates; later calls
                // then run outside any transaction.
                EndTrans();
            }
        }

        /// <summary>
        /// 回滚事务(没有开启的事务时不做任何事)
        /// </summary>
        public void TransRollback()
        {
            if (_Transaction == null) return;
            try
            {
                _Transaction.Rollback();
            }
            finally
            {
                EndTrans();
            }
        }

        /// <summary>
        /// 结束事务并关闭其连接
        /// </summary>
        private void EndTrans()
        {
            // The connection is saved first because the fields are cleared before it is closed;
            // once _Transaction is null, CurrentConnection returns to DBConnectionObj.
            DbConnection conn = _TransConnection;
            _Transaction.Dispose();
            _Transaction = null;
            _TransConnection = null;
            conn.Close();
        }
        #endregion
    }
}
