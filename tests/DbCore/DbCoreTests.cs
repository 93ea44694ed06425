/*
 * Exercises DbCore queries through the DB member inherited from BLLBase. The tests insert
 * Sys_GridColumn, Sys_Role and Sys_Role_Menu rows, then run lambda predicates with like, ordering
 * and paging, partial updates, exist checks, deletes and a raw join. Every test row is tagged with
 * the Form value. Cleanup runs before a test, to clear rows a failed run left behind, and again
 * after it. The last test opens its own DbContext on the account database with the same server
 * settings.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using SelvaZa.AccountManager.DBModel;
using SelvaZa.DbCore;
using SelvaZa.DBModel;
using SelvaZa.Win.DB;
using Xunit;

namespace Tests.DbCore
{
    /// <summary>
    /// SelvaZa.DbCore 在 MariaDB 上（SelvaZa.Win 库，连接串取自 App.config 的 SelvaZaWin，经 BLLBase.DB）
    /// </summary>
    public class DbCoreTests : BLLBase, IDisposable
    {
        const string Form = "DbCoreTest";

        public DbCoreTests() { Dispose(); }

        public void Dispose()
        {
            // Only rows carrying the Form marker in their form name, menu caption or role name are
            // removed.
            DB.Delete<Sys_GridColumn>(s => s.FormName == Form);
            DB.Delete<Sys_Role_Menu>(s => s.MenuCaption == Form);
            DB.Delete<Sys_Role>(s => s.RoleName == Form);
        }

        /// <summary>
        /// Callers read the returned model's Id, so Insert is expected to fill it.
        /// </summary>
        static Sys_GridColumn Col(string dgv, int index, string name, string title = "T")
        {
            var m = new Sys_GridColumn { FormName = Form, DgvName = dgv, ColumnIndex = index, ColumnName = name, ColumnTitle = title, ColumnType = "TextBox" };
            DB.Insert(m);
            return m;
        }

        [Fact]
        public void QueryFiltersOrdersAndPages()
        {
            Col("dgvB", 2, "NameA"); Col("dgvA", 3, "Code"); Col("dgvA", 1, "Other"); Col("dgvB", 1, "ZZ"); Col("dgvA", 2, "Money");
            string form = Form, val = "o";
            var qc = DB.CreateQuery<Sys_GridColumn>();
            // Of the five rows, only ZZ (dgvB, index 1, no o) is dropped. Other also has index 1
            // and stays through the like match, so the match ignores case here; that gives the
            // Total of 4.
            qc.WhereAnd(s => s.FormName == form && (s.WEx_Like(s.ColumnName, '%' + val + '%') || s.ColumnIndex >= 2));
            // Sorted by grid, then index: dgvA Other 1, Money 2, Code 3, then dgvB NameA 2. Page 1
            // of size 3 is the first three, and page 2 holds NameA alone.
            qc.OrderBy(s => s.FormName).OrderBy(s => s.DgvName).OrderBy(s => s.ColumnIndex);
            qc.PageSize = 3;

            Assert.Equal(new[] { "Other", "Money", "Code" }, DB.Query(qc).ToList(true).Select(s => s.ColumnName));
            qc.PageNo = 2;
            var dt = DB.Query(qc).ToDataTable();
            Assert.Equal(4, qc.Total);
            Assert.Equal("NameA", Assert.Single(dt.Rows.Cast<System.Data.DataRow>())["ColumnName"]);
            // The DataTable carries all 22 columns of the entity, not only those used in the
            // query.
            Assert.Equal(22, dt.Columns.Count);
            Assert.Contains("ColumnTitle", dt.Columns.Cast<System.Data.DataColumn>().Select(s => s.ColumnName));
        }

        [Fact]
        public void UpdateWritesOnlyAssignedColumns()
        {
            var id = Col("dgv", 1, "C1", "t0").Id;
            var loaded = DB.Query(DB.CreateQuery<Sys_GridColumn>().WhereAnd(s => s.Id == id)).ToList(true).Single();
            // An entity with only Id and Remark set updates one row and leaves its other columns
            // as stored.
            Assert.Equal(1, DB.Update(new Sys_GridColumn { Id = id, Remark = "r1" }).RowCount);

            loaded.ColumnTitle = "t1";
            // loaded was read before Remark changed; updating it after setting only ColumnTitle
            // must not write its old Remark back.
            DB.Update(loaded);
            var back = DB.Query(DB.CreateQuery<Sys_GridColumn>().WhereAnd(s => s.Id == id)).ToList(true).Single();
            Assert.Equal("t1", back.ColumnTitle);
            Assert.Equal("r1", back.Remark);
            Assert.Equal("C1", back.ColumnName);
        }

        [Fact]
        public void QueryExistAndDeleteByPredicate()
        {
            var m = Col("dgvA", 1, "C1"); Col("dgvA", 2, "C2"); Col("dgvB", 1, "C1");
            string noId = null;
            // Comparing Id with a null variable must not filter out every row.
            Assert.True(DB.QueryExist<Sys_GridColumn>(s => s.FormName == Form && s.ColumnName == "C1" && s.Id != noId));
            Assert.False(DB.QueryExist<Sys_GridColumn>(s => s.FormName == Form && s.DgvName == "dgvA" && s.ColumnName == "C1" && s.Id != m.Id));
            // The double negation equals DgvName == dgvA, which matches the C1 and C2 rows of
            // dgvA, so 2 rows.
            Assert.Equal(2, DB.Delete<Sys_GridColumn>(s => s.FormName == Form && !(s.DgvName != "dgvA")).RowCount);
            Assert.False(DB.QueryExist<Sys_GridColumn>(s => s.FormName == Form && s.DgvName == "dgvA"));
        }

        [Fact]
        public void QueryWithJoinSql()
        {
            var role = new Sys_Role { RoleName = Form };
            DB.Insert(role);
            DB.Insert(new Sys_Role_Menu { RoleId = role.Id, MenuCaption = Form });
            DB.Insert(new Sys_Role_Menu { RoleId = "no-such-role", MenuCaption = Form });
            var qc = DB.CreateQuery<Sys_Role_Menu>().WhereAnd(s => s.MenuCaption == Form);
            // The join text is added after the table, and the inner join drops the menu row whose
            // RoleId has no role.
            var list = DB.Query(qc, "INNER JOIN `Sys_Role` ON `Sys_Role`.`Id` = `Sys_Role_Menu`.`RoleId`").ToList(true);
            Assert.Equal(role.Id, Assert.Single(list).RoleId);
        }

        [Fact]
        public void AccountEntitySavedAndReadBack()
        {
            // 008 的表：008_SelvaZaAccountManagerDBModel/db/SelvaZa.AccountManager.sql（tools/setup.sh 载入）
            var csb = new MySqlConnectionStringBuilder(System.Configuration.ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString) { Database = "SelvaZa.AccountManager" };
            var db = new DbContext(csb.ConnectionString);
            var acc = new TAccount { AccountName = "现金", Balance = 12.5m, UseCount = 3, IsDel = true, AddTime = new DateTime(2024, 5, 6, 7, 8, 9) };
            db.Insert(acc);
            var back = db.Query(db.CreateQuery<TAccount>().WhereAnd(s => s.Id == acc.Id)).ToList(false).Single();
            // The row is deleted before the assertions, so it is gone even when a check fails.
            db.Delete<TAccount>(s => s.Id == acc.Id);
            Assert.Equal(("现金", 12.5m, 3, true, new DateTime(2024, 5, 6, 7, 8, 9), (DateTime?)null, (string)null),
                (back.AccountName, back.Balance, back.UseCount, back.IsDel, back.AddTime, back.LastTime, back.Remark));
        }
    }
}
