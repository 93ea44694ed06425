/*
 * Each test gets a fresh SQLite file in its own temporary folder. The constructor creates the
 * folder, binds a BLLBase to da.db there and fills the DaItem table with five rows. Dispose then
 * removes the folder with everything in it. xUnit makes a new instance for every test, so each
 * test starts from the same five rows with Ids 1 to 5. The tests check BLLBase reads and writes,
 * paging, transactions, DalMain's configured database, code generation and data reader callbacks
 * against that data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess.BuildCodes;
using Xunit;

namespace Tests.DataAccess
{
    /// <summary>
    /// BLLBase/DalBaseSQLite与DalMain在SQLite上的操作;数据库文件在每个测试自己的临时文件夹中
    /// </summary>
    public class SQLiteBllTests : IDisposable
    {
        private class SQLiteBll : BLLBase
        {
            public SQLiteBll(string connStr) : base(DatabaseTypeEnum.SQLite, connStr) { }
        }

        /// <summary>
        /// Id autoincrements, so the rows inserted by Fill get Ids 1 to 5 in list order; the tests
        /// look rows up by these numbers, e.g. Id 2 is banana.
        /// </summary>
        private const string CreateSql = "create table DaItem(Id integer primary key autoincrement, Name varchar(50),"
            + " Qty int not null, Price numeric, IsDel boolean not null default 0, OwnerId varchar(36));";
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "SQLiteBllTests-" + Guid.NewGuid().ToString("N"));
        private readonly BLLBase _Bll;

        public SQLiteBllTests()
        {
            Directory.CreateDirectory(_Dir);
            _Bll = new SQLiteBll("Data Source=" + Path.Combine(_Dir, "da.db"));
            Fill(_Bll);
        }

        public void Dispose()
        {
            Directory.Delete(_Dir, true);
        }

        /// <summary>
        /// Runs the table DDL as raw text in the search's WhereText, then inserts the five rows in
        /// one Add, which must report 5. Each entry is name/qty/owner, and Price is qty divided by
        /// 4 as decimal, e.g. banana 6/4m = 1.5 and apple 3/4m = 0.75.
        /// </summary>
        private static void Fill(BLLBase bll)
        {
            var s = bll.CreateSearch();
            s.WhereText.Append(CreateSql);
            bll.ExecuteBySQL(s);
            // 1 apple, 2 banana, 3 cherry, 4 date, 5 elder
            Assert.Equal(5, bll.Add(new[] { "apple/3/a", "banana/6/a", "cherry/6/b", "date/4/b", "elder/5/a" }.Select(v => v.Split('/'))
                .Select(v => new DaItem { Name = v[0], Qty = int.Parse(v[1]), Price = int.Parse(v[1]) / 4m, OwnerId = v[2] }).ToList()));
        }

        private static string Names(List<DaItem> list)
        {
            // Joins row names with commas in list order; a null list gives null, so the comparison
            // fails with a value instead of throwing.
            return list == null ? null : string.Join(",", list.Select(m => m.Name));
        }

        [Fact]
        public void BllBase_AddUpdateDeleteExistListPageTopAndRollback()
        {
            var m = _Bll.GetModel<DaItem>(2L);
            Assert.Equal("banana|6|1.5|False", m.Name + "|" + m.Qty + "|" + m.Price + "|" + m.IsDel);
            m.Name = "blueberry";
            m.IsDel = true;
            Assert.Equal(1, _Bll.Update(m));
            // Writes only the Price column, and only to the two rows of owner b (cherry and date),
            // which the later filter on Price 9 relies on.
            Assert.Equal(2, _Bll.Update(new DaItem { Price = 9m }, _Bll.CreateSearch().Add("OwnerId").Equal("b"), "Price"));
            Assert.True(_Bll.IsExist<DaItem>(_Bll.CreateSearch().Add("Name").Equal("blueberry").And("IsDel").Equal(true)));
            Assert.False(_Bll.IsExist<DaItem>("Name", "banana"));
            // 参数名不带符号(Id)也与语句中的@Id对应
            Assert.Equal("cherry", _Bll.GetObjectByField<DaItem>("Name", 3L));

            Assert.Equal(1, _Bll.Delete<DaItem>(1L));
            // After apple's delete the rows are blueberry, cherry, date and elder; only elder is
            // removed here.
            Assert.Equal(1, _Bll.Delete<DaItem>(_Bll.CreateSearch().Add("Name").LikeRight("el")));
            Assert.Equal("cherry,date", Names(_Bll.GetList<DaItem>(_Bll.CreateSearch().Add("Price").Equal(9m).OrderByAsc("Name"))));

            Assert.Equal(2, _Bll.Add(new List<DaItem> { new DaItem { Name = "fig", Qty = 1 }, new DaItem { Name = "grape", Qty = 2 } }));
            // After fig (Qty 1) and grape (Qty 2) are added, all five rows have Qty below 7.
            // Ordered by Id they are blueberry, cherry, date, fig, grape, so page 2 of size 2 is
            // date and fig, and the search's RecordCount is set to the full 5.
            var page = _Bll.CreateSearch().Add("Qty").LessThan(7).OrderByAsc("Id");
            page.OnePage = 2;
            page.PageNo = 2;
            Assert.Equal("date,fig", Names(_Bll.GetList<DaItem>(page)));
            Assert.Equal(5, page.RecordCount);
            // blueberry and cherry share the highest Qty, 6, and the Id order puts blueberry
            // first.
            Assert.Equal("blueberry,cherry", Names(_Bll.GetListTopCount<DaItem>(2, _Bll.CreateSearch().OrderByDesc("Qty").OrderByAsc("Id"))));

            _Bll.TransStart();
            // Inside the transaction the same BLLBase already sees the delete (3 rows left); after
            // rollback the count is back to 5.
            _Bll.Delete<DaItem>(new long[] { 2, 3 });
            Assert.Equal(3, _Bll.GetRecordCount<DaItem>());
            _Bll.TransRollback();
            Assert.Equal(5, _Bll.GetRecordCount<DaItem>());
        }

        [Fact]
        public void DalMain_UsesMainDBFromConfig()
        {
            // 配置中的MainDB为 |DataDirectory|DalMain.db
            AppDomain.CurrentDomain.SetData("DataDirectory", _Dir);
            // Three separate DalMain instances reach the same DalMain.db under the DataDirectory
            // set above, so the rows Fill writes are visible to the later query.
            Fill(new DalMain());
            Assert.Equal("cherry,date", Names(new DalMain().GetList<DaItem>(new DalMain().CreateSearch().Add("OwnerId").Equal("b"))));
            Assert.True(File.Exists(Path.Combine(_Dir, "DalMain.db")));
        }

        [Fact]
        public void BuildCode_TablesColumnsAndModel()
        {
            BuildCode bc = _Bll.CreateBuildCode();
            Assert.Contains("DaItem", bc.GetTableNameList());
            Assert.Equal("Id,Name,Qty,Price,IsDel,OwnerId", string.Join(",", bc.GetColumnNameList("DaItem")));
            string code = bc.GetModelCode("DaItem", "Gen");
            Assert.Contains("public class DaItem : ModelBase", code);
            // The SQLite integer primary key is expected as a not-null System.Int64 property.
            Assert.Matches(@"\[ModelAttribute\(ColumnName = CNId, IsPrimaryKey = true, IsNotNull = true\)\]\s+public System.Int64 Id", code);
            Assert.Matches(@"\[ModelAttribute\(ColumnName = CNName\)\]\s+public System.String Name", code);
            // 生成代码后(连接已被释放)仍可操作数据库
            Assert.Equal(5, _Bll.GetRecordCount<DaItem>());
            Assert.Equal(TableTypeEnum.View, new ModelTable { TableType = "view" }.TableTypeEnum);
        }

        [Fact]
        public void GetList_NullableProperties()
        {
            var s = _Bll.CreateSearch();
            // The view exposes only Id, Qty and Price; for Id 2 (banana) these read back as 6 and
            // 1.5.
            s.WhereText.Append("create view DaItemNull as select Id, Qty, Price from DaItem");
            _Bll.ExecuteBySQL(s);
            var m = _Bll.GetList<DaItemNull>(_Bll.CreateSearch().Add("Id").Equal(2L))[0];
            Assert.Equal("6|1.5", m.Qty + "|" + m.Price);
        }

        [Fact]
        public void DataReader_NullSearchReadsAllRows()
        {
            var names = new List<object>();
            // A null search reads every row in insertion order; the top-count call with a null
            // search then adds the first two again, giving the seven names checked below.
            _Bll.ExecDataReader<DaItem>((col, val, isLast) => { if (col == "Name") names.Add(val); }, null);
            _Bll.GetDataReaderTopCount<DaItem>((col, val, isLast) => { if (col == "Name") names.Add(val); }, 2, null);
            Assert.Equal("apple,banana,cherry,date,elder,apple,banana", string.Join(",", names));
        }
    }
}
