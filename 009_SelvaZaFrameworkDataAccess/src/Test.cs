/*
 * Runs two statements and a query in one transaction on a SQL Server helper, rolling back and
 * rethrowing on any exception so the failure still reaches the caller.
 */
using System;
using SelvaZa.Framework.DataAccess.DbHelper;

namespace SelvaZa.Framework.DataAccess
{
    public class Test
    {
        public void TestTran()
        {
            var db = new SQLHelper("连接字符串");
            try
            {
                db.TransStart();
                db.ExecNonQuery("执行sql语句1");
                db.ExecNonQuery("执行sql语句2");
                var dt = db.GetDataTable("查询sql语句1");
                // Commit is reached only if all three calls succeed.
                db.TransCommit();
            }
            catch (Exception)
            {
                db.TransRollback();
                throw;
            }
        }
    }
}
