/*
 * Checks the SQL text each BuildSQL subclass produces for top-N, paging, exist, update and delete,
 * so no database server is needed. Results are compared against exact strings after runs of
 * whitespace are folded to one space. TopAndPages runs the same top-2, page 1 and page 3 requests
 * through one builder. Member reaches DalBase members by reflection, so the builder and parameter
 * factory inside a factory-made DAL can be inspected. The theory checks that DALFactory pairs each
 * DatabaseTypeEnum value with its DAL, helper, builder, parameter type and parameter sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OracleClient;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess.BuildSQLText;
using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.DataAccess.DbHelper;
using Xunit;

namespace Tests.DataAccess
{
    /// <summary>
    /// 各数据库的TopN与分页SQL文本(SQLServer、Oracle无服务器可用,只看文本),DALFactory创建各类Dal
    /// </summary>
    public class SqlTextTests
    {
        /// <summary>
        /// Gives a BLLBase of any database type with a fixed connection string, so the tests can
        /// reach its DALObj and its search factory.
        /// </summary>
        private class AnyBll : BLLBase
        {
            public AnyBll(DatabaseTypeEnum dbType) : base(dbType, "Data Source=x") { }
        }

        /// <summary>
        /// 第1页与第3页(每页2条)的分页语句以及前2条的语句,空白合并为一个空格
        /// </summary>
        private static string[] TopAndPages(BuildSQL b, string sign, Func<int, string> page = null)
        {
            // The where text uses the database's own parameter sign, e.g. " where TagName like
            // @sp1" for SQL Server.
            string where = " where TagName like " + sign + "sp1", order = " order by Id asc", top, page1, page3;
            b.GenerateTopCountSQLText<DaTag>(2, where, null, order, out top, null);
            // The record count is 9 with 2 rows per page. Page 1 is expected to equal the top-2
            // text, and page 3 must skip 2*(3-1) = 4 rows.
            b.GeneratePageSQLTextAndParam<DaTag>(2, 1, 9, where, null, order, out page1, null);
            b.GeneratePageSQLTextAndParam<DaTag>(2, 3, 9, where, null, order, out page3, null);
            // Folding whitespace makes the comparison independent of the line breaks and indents
            // the builders emit.
            return new[] { top, page1, page3 }.Select(s => Regex.Replace(s, @"\s+", " ").Trim()).ToArray();
        }

        [Fact]
        public void TopCountAndPaging_PerDatabase()
        {
            const string mssqlTop = "Select Top 2 Id,TagName From DaTag where TagName like @sp1 order by Id asc";
            // SQL Server page 3 takes the first 6 (2*3) rows numbered by ROW_NUMBER and keeps
            // those with r above 4, leaving rows 5 and 6.
            Assert.Equal(new[] { mssqlTop, mssqlTop,
                "Select top 2 Id,TagName From (select top 6 ROW_NUMBER() OVER( order by Id asc) r ,Id,TagName from DaTag where TagName like @sp1"
                + " order by Id asc ) T Where T.r> 2*(3-1)" },
                TopAndPages(new BuildSQL_MSSQL(), "@"));
            var mssql = new BuildSQL_MSSQL();
            string notIn;
            // The NOT IN form excludes the first 2*(3-1) Ids with a subquery and turns the
            // caller's leading where into and for the outer query. This result is not trimmed,
            // hence the trailing space in the expected text.
            mssql.GeneratePageSQLTextAndParam2<DaTag>(2, 3, 9, " where TagName like @sp1", null, " order by Id asc", out notIn);
            Assert.Equal("Select Top 2 Id,TagName From DaTag WHERE Id NOT IN ( SELECT TOP (2*(3-1)) Id FROM DaTag where TagName like @sp1"
                + " order by Id asc ) and TagName like @sp1 order by Id asc ", Regex.Replace(notIn, @"\s+", " "));

            const string oracleTop = "Select * From (Select Id,TagName From DaTag where TagName like :sp1 order by Id asc ) where rownum <= 2";
            // Oracle page 3 keeps rownum up to 6 in the inner query and rn above 4 outside it.
            Assert.Equal(new[] { oracleTop, oracleTop, "Select Id,TagName From (Select t.*, rownum rn From (Select Id,TagName From DaTag"
                + " where TagName like :sp1 order by Id asc) t where rownum <= 6) where rn > 4" }, TopAndPages(new BuildSQL_Oracle(), ":"));

            const string sqliteTop = "Select Id,TagName From DaTag where TagName like @sp1 order by Id asc limit 2 offset 0";
            Assert.Equal(new[] { sqliteTop, sqliteTop, "Select Id,TagName From DaTag where TagName like @sp1 order by Id asc limit 2 offset 4" },
                TopAndPages(new BuildSQL_SQLite(), "@"));

            const string mysqlTop = "Select Id,TagName From DaTag where TagName like ?sp1 order by Id asc limit 2";
            // MySQL writes the offset before the count, so limit 4,2 is rows 5 and 6.
            Assert.Equal(new[] { mysqlTop, mysqlTop, "Select Id,TagName From DaTag where TagName like ?sp1 order by Id asc limit 4,2" },
                TopAndPages(new BuildSQL_MySql(), "?"));
        }

        private static string Flat(string sql)
        {
            return Regex.Replace(sql, @"\s+", " ").Trim();
        }

        /// <summary>
        /// 第2页起排序为null或不带前导空格时与第1页一样;SQLServer的NOT IN分页只把开头的WHERE(不分大小写)换成and
        /// </summary>
        [Fact]
        public void Paging_NullOrUnspacedOrderAndUpperCaseWhere()
        {
            string sqlite, mysql, oracle, mssqlTop, sqliteNone, mysqlNone, notIn;
            new BuildSQL_SQLite().GeneratePageSQLTextAndParam<DaTag>(2, 3, 9, " where TagName like @sp1", null, "order by Id asc", out sqlite, null);
            new BuildSQL_MySql().GeneratePageSQLTextAndParam<DaTag>(2, 3, 9, " where TagName like ?sp1", null, "order by Id asc", out mysql, null);
            new BuildSQL_Oracle().GeneratePageSQLTextAndParam<DaTag>(2, 3, 9, " where TagName like :sp1", null, "order by Id asc", out oracle, null);
            new BuildSQL_MSSQL().GenerateTopCountSQLText<DaTag>(2, " where TagName like @sp1", null, "order by Id asc", out mssqlTop, null);
            // With null where and order text, only the paging clause follows the table name.
            new BuildSQL_SQLite().GeneratePageSQLTextAndParam<DaTag>(2, 3, 9, null, null, null, out sqliteNone, null);
            new BuildSQL_MySql().GeneratePageSQLTextAndParam<DaTag>(2, 3, 9, null, null, null, out mysqlNone, null);
            // The upper-case WHERE stays in the subquery but becomes and in the outer query.
            new BuildSQL_MSSQL().GeneratePageSQLTextAndParam2<DaTag>(2, 3, 9, " WHERE TagName like @sp1", null, " order by Id asc", out notIn);
            Assert.Equal(new[] { "Select Id,TagName From DaTag where TagName like @sp1 order by Id asc limit 2 offset 4",
                "Select Id,TagName From DaTag where TagName like ?sp1 order by Id asc limit 4,2",
                "Select Id,TagName From (Select t.*, rownum rn From (Select Id,TagName From DaTag where TagName like :sp1 order by Id asc)"
                + " t where rownum <= 6) where rn > 4",
                "Select Top 2 Id,TagName From DaTag where TagName like @sp1 order by Id asc",
                "Select Id,TagName From DaTag limit 2 offset 4", "Select Id,TagName From DaTag limit 4,2",
                "Select Top 2 Id,TagName From DaTag WHERE Id NOT IN ( SELECT TOP (2*(3-1)) Id FROM DaTag WHERE TagName like @sp1"
                + " order by Id asc ) and TagName like @sp1 order by Id asc" },
                new[] { sqlite, mysql, oracle, mssqlTop, sqliteNone, mysqlNone, notIn }.Select(Flat).ToArray());
        }

        /// <summary>
        /// 判断存在时主键与字段条件用and连接;修改、删除的条件不带前导空格也与前文分开
        /// </summary>
        [Fact]
        public void ExistUpdateDelete_ConditionsJoined()
        {
            var b = (BuildSQL)Member(new AnyBll(DatabaseTypeEnum.MySQL).DALObj, "BuildSQLTextObj");
            Dictionary<string, object> p = null;
            string exist, existWhere, update, delete;
            // A null parameter dictionary is passed by ref. With no field and no where text, the
            // query only excludes the given Id through ?Id_z.
            b.GenerateIsExistSQLText<DaTag>("t1", null, null, null, ref p, out exist);
            p = new Dictionary<string, object>();
            // The caller's where text comes first, then the Id exclusion, then the field test, all
            // joined with and.
            b.GenerateIsExistSQLText<DaTag>("t1", "TagName", "x", " where Id like ?sp1", ref p, out existWhere);
            // Set parameters carry the suffix _0, and a condition without a leading space is still
            // separated from the Set list.
            b.GenerateUpdateSQLTextAndParam(out update, ref p, "where TagName=?sp1", new[] { "TagName" }, new DaTag { Id = "t1", TagName = "y" });
            b.GenerateDeleteSQLTextAndParam<DaTag>(out delete, ref p, "where TagName=?sp1");
            Assert.Equal(new[] { "Select Count(1) From DaTag where Id<>?Id_z",
                "Select Count(1) From DaTag where Id like ?sp1 and Id<>?Id_z and TagName=?TagName_z",
                "Update DaTag Set TagName=?TagName_0 where TagName=?sp1 ;", "delete from DaTag where TagName=?sp1" },
                new[] { exist, existWhere, update, delete }.Select(Flat).ToArray());
        }

        /// <summary>
        /// With no extra arguments, reads the named property of DalBase; otherwise invokes the
        /// named method whose parameters are (string, object), so only such two-argument methods
        /// can be called this way.
        /// </summary>
        private static object Member(DalBase dal, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            if (args.Length == 0) return typeof(DalBase).GetProperty(name, flags).GetValue(dal);
            return typeof(DalBase).GetMethod(name, flags, null, new[] { typeof(string), typeof(object) }, null).Invoke(dal, args);
        }

        /// <summary>
        /// OleDb reuses the SQLite builder and the @ sign; its null parameter type skips the
        /// parameter check.
        /// </summary>
        [Theory]
        [InlineData(DatabaseTypeEnum.SQLServer, typeof(DalBaseSQL), typeof(SQLHelper), typeof(BuildSQL_MSSQL), typeof(SqlParameter), "@")]
        [InlineData(DatabaseTypeEnum.SQLite, typeof(DalBaseSQLite), typeof(SQLiteHelper), typeof(BuildSQL_SQLite), typeof(SQLiteParameter), "@")]
        [InlineData(DatabaseTypeEnum.Oracle, typeof(DalOracle), typeof(OracleHelper), typeof(BuildSQL_Oracle), typeof(OracleParameter), ":")]
        [InlineData(DatabaseTypeEnum.MySQL, typeof(DalBaseMySql), typeof(MySqlDbHelper), typeof(BuildSQL_MySql), typeof(MySqlParameter), "?")]
        [InlineData(DatabaseTypeEnum.OleDb, typeof(DalOledb), typeof(OleDbHelper), typeof(BuildSQL_SQLite), null, "@")]
        public void DALFactory_MakesEachKind(DatabaseTypeEnum dbType, Type dal, Type helper, Type builder, Type param, string sign)
        {
            var bll = new AnyBll(dbType);
            Assert.IsType(dal, bll.DALObj);
            Assert.IsType(helper, bll.DALObj.DBHelper);
            var b = (BuildSQL)Member(bll.DALObj, "BuildSQLTextObj");
            Assert.IsType(builder, b);
            // ParamSignStr on BuildSQL is a non-public instance property, so it is read by
            // reflection; the same sign is then required of the DAL and of a new search.
            Assert.Equal(sign, typeof(BuildSQL).GetProperty("ParamSignStr", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(b));
            // Mono没有实现OleDbParameter,OleDb不创建参数
            if (param != null) Assert.IsType(param, Member(bll.DALObj, "GetDbParam", sign + "Id", 5));
            Assert.Equal(sign, bll.DALObj.ParamSignStr);
            Assert.Equal(sign, bll.CreateSearch().ParamSignStr);
        }

        [Fact]
        public void DALFactory_ThrowsForOtherValue()
        {
            // Assert.Throws matches the exact type, so the factory must throw System.Exception
            // itself, not a subclass, for a value outside its cases.
            Assert.Throws<Exception>(() => DALFactory.CreateDal((DatabaseTypeEnum)6, "x"));
        }

        /// <summary>
        /// TestTran:连接失败时回滚(尚无事务,不做任何事)后抛出原来的异常
        /// </summary>
        [Fact]
        public void TestTran_RollsBackAndRethrowsOriginalError()
        {
            Assert.Throws<ArgumentException>(() => new Test().TestTran());
        }
    }
}
