/*
 * Runs BLLBase against the SelvaZaTest database through DaBll. xunit builds a new instance per
 * test, so before every test the constructor drops and recreates DaItem and DaTag and inserts five
 * rows, ids 1 to 5 in insert order. Tests may therefore change or delete rows freely. Exec sends
 * raw SQL through a search's WhereText, and Names flattens a result to its names. The tests cover
 * inserts, updates, deletes, reads, search building, owner filtering, paging, readers,
 * transactions, procedures and code generation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelvaZa.Framework.Common.Exceptions;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess.BuildCodes;
using Xunit;

namespace Tests.DataAccess
{
    /// <summary>
    /// BLLBase/DalBaseMySql在MariaDB(SelvaZaTest库)上的操作;每个测试重建自己的表并放入5行
    /// </summary>
    public class MySqlBllTests
    {
        private readonly DaBll _Bll = new DaBll();

        public MySqlBllTests()
        {
            Exec("drop table if exists DaItem; create table DaItem(Id bigint auto_increment primary key, Name varchar(50),"
                + " Qty int not null, Price decimal(10,2), IsDel tinyint(1) not null default 0, OwnerId varchar(36));"
                + "drop table if exists DaTag; create table DaTag(Id varchar(36) primary key, TagName varchar(50));");
            // 1 apple, 2 banana, 3 cherry, 4 date, 5 elder
            Assert.Equal(5, _Bll.Add(new List<DaItem> { Item("apple", 3, "a"), Item("banana", 6, "a"),
                Item("cherry", 6, "b"), Item("date", 4, "b"), Item("elder", 5, "a") }));
        }

        private static DaItem Item(string name, int qty, string owner)
        {
            // Price is a quarter of the quantity, e.g. 3 gives 0.75. Id 99 is set only to show
            // that it is ignored on insert.
            return new DaItem { Id = 99, Name = name, Qty = qty, Price = qty / 4m, OwnerId = owner };
        }

        private int Exec(string sql)
        {
            var s = _Bll.CreateSearch();
            s.WhereText.Append(sql);
            return _Bll.ExecuteBySQL(s);
        }

        private static string Names(List<DaItem> list)
        {
            // Null maps to null because GetList returns null, not an empty list, when nothing
            // matches.
            return list == null ? null : string.Join(",", list.Select(m => m.Name));
        }

        [Fact]
        public void AddAndUpdate_ByKeyChosenFieldsAndSearch()
        {
            // 自增主键不写入:Id=99被忽略
            Assert.Equal(1, _Bll.Add(Item("fig", 2, "a")));
            long figId = _Bll.GetList<DaItem>(_Bll.CreateSearch().Add("Name").Equal("fig"))[0].Id;
            Assert.True(figId > 5 && figId != 99);
            Assert.Null(_Bll.GetModel<DaItem>(99L));

            var m = _Bll.GetModel<DaItem>(1L);
            m.Name = "apricot";
            m.Qty = 30;
            // Naming a field limits the update to that field. Qty 30 is not written, so the row
            // reads apricot|3 until the full Update below.
            Assert.Equal(1, _Bll.Update(m, "Name"));
            m = _Bll.GetModel<DaItem>(1L);
            Assert.Equal("apricot|3", m.Name + "|" + m.Qty);
            m.Qty = 30;
            Assert.Equal(1, _Bll.Update(m));
            Assert.Equal(30, _Bll.GetModel<DaItem>(1L).Qty);

            // 按条件修改:条件参数与修改字段的参数同在一条语句
            Assert.Equal(2, _Bll.Update(new DaItem { Price = 9m }, _Bll.CreateSearch().Add("Qty").Equal(6), "Price"));
            Assert.Equal("banana,cherry", Names(_Bll.GetList<DaItem>(_Bll.CreateSearch().Add("Price").Equal(9m))));

            // 未标主键的实体以Id为主键,EntityTable/EntityField的名称不改变表名与字段名
            Assert.Equal(1, _Bll.Add(new DaTag { Id = "t1", TagName = "x" }));
            var tag = _Bll.GetModel<DaTag>("t1");
            tag.TagName = "y";
            Assert.Equal(1, _Bll.Update(tag));
            Assert.Equal("y", _Bll.GetModel<DaTag>("t1").TagName);
        }

        [Fact]
        public void Delete_ByKeyKeyArrayAndSearch()
        {
            // Deletes apple by key, then banana and cherry by key array, then elder by search,
            // leaving only date.
            Assert.Equal(1, _Bll.Delete<DaItem>(1L));
            Assert.Equal(2, _Bll.Delete<DaItem>(new long[] { 2, 3 }));
            Assert.Equal(1, _Bll.Delete<DaItem>(_Bll.CreateSearch().Add("Name").Equal("elder")));
            // 空条件不删除任何记录
            Assert.Equal(0, _Bll.Delete<DaItem>(_Bll.CreateSearch()));
            Assert.Equal("date", Names(_Bll.GetList<DaItem>()));
        }

        [Fact]
        public void Reads_ExistObjectCountAndTable()
        {
            Assert.True(_Bll.IsExist<DaItem>("Name", "cherry"));
            Assert.False(_Bll.IsExist<DaItem>("Name", "zz"));
            // Qty>=6 with OwnerId b matches cherry alone, and no row reaches Qty 7.
            Assert.True(_Bll.IsExist<DaItem>(_Bll.CreateSearch().Add("Qty").GreaterThenEqual(6).And("OwnerId").Equal("b")));
            Assert.False(_Bll.IsExist<DaItem>(_Bll.CreateSearch().Add("Qty").GreaterThenEqual(7)));

            Assert.Equal("banana", _Bll.GetObjectByField<DaItem>("Name", 2L));
            // LikeRight("el") matches elder, whose Qty is 5. The raw sum for owner a is 3 + 6 + 5
            // = 14.
            Assert.Equal(5, _Bll.GetObjectByField<DaItem>("Qty", _Bll.CreateSearch().Add("Name").LikeRight("el")));
            var sql = _Bll.CreateSearch();
            sql.WhereText.Append("select sum(Qty) from DaItem where OwnerId=?o");
            sql.ParamDict.Add("?o", "a");
            Assert.Equal(14m, Convert.ToDecimal(_Bll.GetObject(sql)));

            Assert.Equal(5, _Bll.GetRecordCount<DaItem>());
            Assert.Equal(2, _Bll.GetRecordCount<DaItem>(_Bll.CreateSearch().Add("OwnerId").Equal("b")));
            // Qty below 5 in ascending order is apple (3) then date (4), and the table carries all
            // six DaItem columns.
            DataTable dt = _Bll.GetDataTable<DaItem>(_Bll.CreateSearch().Add("Qty").LessThan(5).OrderByAsc("Qty"));
            Assert.Equal(6, dt.Columns.Count);
            Assert.Equal("apple,date", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["Name"])));

            // 配置中没有的连接串:第一次访问数据库时报错
            Assert.Throws<FrameworkException>(() => new DaBll("NoSuchConnection").GetRecordCount<DaItem>());
        }

        [Fact]
        public void GetList_AndOrGroupBracketInLikeOrder()
        {
            var s = _Bll.CreateSearch();
            // The result shows the earlier conditions grouped before the And. Name like an
            // (banana) or Qty>=6 (banana, cherry), combined with OwnerId b, leaves cherry.
            s.Add("Name").LikeFull("an").Or("Qty").GreaterThenEqual(6).AddGroup().And("OwnerId").Equal("b");
            Assert.Equal("cherry", Names(_Bll.GetList<DaItem>(s)));

            s.Clear();
            // The enum values go in as the numbers 4 and 6, matching banana, cherry and date. The
            // bracket keeps cherry (starts with ch) and banana (owner a); both have Qty 6, so Name
            // orders them.
            s.Add("Qty").In(DaQty.Four, DaQty.Six).And().BracketLeft("Name").LikeRight("ch").Or("OwnerId").Equal("a");
            s.BracketRight().OrderByDesc("Qty").OrderByAsc("Name");
            Assert.Equal(" where Qty in (?sp1,?sp2) and (Name like ?sp3 or OwnerId=?sp4) order by Qty desc,Name asc", s.ToString());
            Assert.Equal("banana,cherry", Names(_Bll.GetList<DaItem>(s)));

            // 没有符合条件的记录时返回null
            Assert.Null(_Bll.GetList<DaItem>(_Bll.CreateSearch().Add("Name").EqualNot("apple").And("Qty").LessThan(4)));
        }

        [Fact]
        public void SearchHandle_PagingAndTopCount()
        {
            // Cherry becomes a deleted row, which the owner filter still lets through for owner a.
            Exec("update DaItem set IsDel=1 where Name='cherry'");
            var bll = new DaBll { OwnerId = "a" };
            // 查询前的处理加在克隆上,参数序号接着克隆前的编号
            var s = bll.CreateSearch();
            s.Add("Qty").GreaterThenEqual(4).OrderByAsc("Id");
            s.OnePage = 2;
            s.PageNo = 2;
            // Visible rows with Qty>=4, ordered by Id, are banana, cherry and elder. Page 2 of
            // size 2 is elder, and RecordCount is 3.
            Assert.Equal("elder", Names(bll.GetList<DaItem>(s)));
            Assert.Equal(3, s.RecordCount);
            Assert.Equal(" where Qty>=?sp1 order by Id asc", s.ToString());

            s.Clear();
            s.OrderByDesc("Qty").OrderByAsc("Id");
            // Rows visible to owner a, by Qty descending, are banana (6, id 2), cherry (6, id 3),
            // elder and apple, so the top two are banana and cherry. Date, owned by b and not
            // deleted, never appears.
            Assert.Equal("banana,cherry", Names(bll.GetListTopCount<DaItem>(2, s)));
            Assert.Equal("apple,banana,cherry,elder", Names(bll.GetList<DaItem>(bll.CreateSearch().OrderByAsc("Name"))));
        }

        [Fact]
        public void DataReader_TransactionAndSqlText()
        {
            var cells = new List<string>();
            // The callback runs once per column, with isLast set on a row's final column. Each row
            // therefore adds its name and then a bar, giving cherry|date|.
            _Bll.ExecDataReader<DaItem>((col, val, isLast) => cells.Add(col == "Name" ? (string)val : isLast ? "|" : ""),
                _Bll.CreateSearch().Add("OwnerId").Equal("b").OrderByAsc("Id"));
            Assert.Equal("cherry|date|", string.Concat(cells));
            // Page 3 with two rows per page holds only the fifth row, elder, and reading still
            // fills RecordCount with 5.
            var page = _Bll.CreateSearch().OrderByAsc("Id");
            page.OnePage = 2;
            page.PageNo = 3;
            using (var reader = _Bll.GetDataReader<DaItem>(page))
            {
                Assert.True(reader.Read());
                Assert.Equal("elder", reader["Name"]);
                Assert.False(reader.Read());
            }
            Assert.Equal(5, page.RecordCount);
            cells.Clear();
            _Bll.GetDataReaderTopCount<DaItem>((col, val, isLast) => cells.Add(col == "Name" ? (string)val : ""), 2,
                _Bll.CreateSearch().Add("OwnerId").Equal("a").OrderByDesc("Qty"));
            Assert.Equal("banana,elder", string.Join(",", cells.Where(c => c != "")));

            // 事务中的操作用同一个连接,回滚后什么也不留下
            _Bll.TransStart();
            _Bll.Add(Item("fig", 1, "a"));
            Assert.Equal(6, _Bll.GetRecordCount<DaItem>());
            _Bll.TransRollback();
            Assert.Equal(5, _Bll.GetRecordCount<DaItem>());
            // 没有开启的事务时回滚不做任何事
            _Bll.TransRollback();
            _Bll.TransStart();
            _Bll.Delete<DaItem>(1L);
            _Bll.TransCommit();
            Assert.Equal(4, _Bll.GetRecordCount<DaItem>());

            // WhereText作为完整的语句执行
            Assert.Equal(3, Exec("update DaItem set Qty=0 where OwnerId='a'; delete from DaItem where Name='date';"));
            // The 3 above is 2 rows updated for owner a (banana and elder, since apple is gone)
            // plus 1 row deleted (date).
            Assert.Equal("banana/0,cherry/6,elder/0", string.Join(",", _Bll.GetList<DaItem>().Select(m => m.Name + "/" + m.Qty)));
        }

        [Fact]
        public void Procedure_OutParamAndBuildCode()
        {
            Exec("drop procedure if exists DaItemCount; create procedure DaItemCount(in MinQty int, out Total int)"
                + " begin select count(*) into Total from DaItem where Qty>=MinQty; end");
            var proc = new Proc_DaItemCount { MinQty = 5 };
            _Bll.ExecProcedureGetNon(proc);
            // Qty>=5 counts banana, cherry and elder, and Total is read back into the object after
            // the call.
            Assert.Equal(3, proc.Total);

            BuildCode bc = _Bll.CreateBuildCode();
            Assert.Contains("DaItem", bc.GetTableNameList());
            // Columns come back in table order, and the generated model's namespace is Gen.Model,
            // built from the prefix Gen.
            Assert.Equal("Id,Name,Qty,Price,IsDel,OwnerId", string.Join(",", bc.GetColumnNameList("DaItem")));
            string code = bc.GetModelCode("DaItem", "Gen");
            Assert.Contains("namespace Gen.Model", code);
            Assert.Contains("public class DaItem : ModelBase", code);
            Assert.Matches(@"\[ModelAttribute\(ColumnName = CNId, IsPrimaryKey = true, IsNotNull = true\)\]\s+public System.Int64 Id", code);
            Assert.Matches(@"\[ModelAttribute\(ColumnName = CNName\)\]\s+public System.String Name", code);

            Assert.Contains("DaItemCount", bc.GetProceduresList());
            string procCode = bc.GetProcedureModelCode("DaItemCount", "Gen");
            Assert.Contains("public class Proc_DaItemCount : ProcedureObjBase", procCode);
            Assert.Matches(@"///\s+</summary>\s+public int MinQty", procCode);
            Assert.Matches(@"\[ProcedureOutParam\]\s+public int Total", procCode);
        }

        /// <summary>
        /// Exposes the protected GetProcedureModelCode that takes a hand-built parameter list, so
        /// the OleDb generator's type mapping can be checked without an OleDb database.
        /// </summary>
        private class OleDbCode : BuildCodeOleDb
        {
            public OleDbCode(BLLBase bll) : base(bll) { }
            public string ProcCode(List<ModelProcParam> list) { return GetProcedureModelCode("P", "Gen", list); }
        }

        [Fact]
        public void BuildCode_SmallintIsShort()
        {
            Exec("drop procedure if exists DaLvl; create procedure DaLvl(in Lvl smallint) begin select Lvl; end");
            BuildCode bc = _Bll.CreateBuildCode();
            // smallint是有符号16位整数,与读取器返回的short一致
            Assert.Contains("public short Lvl", bc.GetProcedureModelCode("DaLvl", "Gen"));
            var lvl = new List<ModelProcParam> { new ModelProcParam { ParamName = "Lvl", ParamDataType = "smallint", ParamOutType = "IN" } };
            Assert.Contains("public short Lvl", new OleDbCode(_Bll).ProcCode(lvl));
        }
    }
}
