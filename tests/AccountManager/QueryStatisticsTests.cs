/*
 * Detail queries and statistics over the small fixed data set built in the constructor. All names
 * carry Tag, so only this test's rows are counted. Each statistic returns a DataTable with one row
 * per day from D1 to D3 and one column per type, account or balance type, plus a total in sum
 * where the method gives one. Values are checked by traced sums: 100 - 30 - 20 = 50.
 */
using System.Data;
using AccountManager.AL;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;
using Xunit;

namespace AccountManagerTests
{
    /// <summary>
    /// 明细查询(ALZhangHuDetail, ALZongHeYeWuMingXi)与四种统计, 数据: D1 a 收入100(tin); D2 a 支出30, b 支出20(tout)
    /// </summary>
    public class QueryStatisticsTests : AmTestBase
    {
        /// <summary>
        /// Rebuilt for every test, since xUnit creates a new instance of the class for each one.
        /// </summary>
        private readonly TAccount _A, _B;
        private readonly TConsumeType _In, _Out;

        public QueryStatisticsTests()
        {
            _A = NewAccount("a");
            _B = NewAccount("b");
            _In = NewType("tin", EnConsumeTypeCategory.ShouRu);
            _Out = NewType("tout", EnConsumeTypeCategory.ZhiChu);
            Book(true, _A, _In, 100, D1, "salary");
            Book(false, _A, _Out, 30, D2, "food");
            Book(false, _B, _Out, 20, D2, "food");
        }

        /// <summary>
        /// The cell is parsed from its string form, so the check works whatever numeric type the
        /// column holds.
        /// </summary>
        private static decimal Cell(DataTable dt, int row, string col) => decimal.Parse(dt.Rows[row][col].ToString());

        [Fact]
        public void Detail_And_Combined_Filters()
        {
            var detail = new ALZhangHuDetail();
            // All three entries fall between D1 and D3; filtering by b leaves its single expense.
            Assert.Equal(3, detail.GetConsumeData(new ALZhangHuDetail.ConsumeSearchModel { StartTime = D1, EndTime = D3 }).Count);
            var rows = detail.GetConsumeData(new ALZhangHuDetail.ConsumeSearchModel { StartTime = D1, EndTime = D3, Account = _B.Id });
            Assert.Equal("b" + Tag, Assert.Single(rows).AccountName);
            Assert.Equal("tout" + Tag, rows[0].ConsumeTypeName);

            var al = new ALZongHeYeWuMingXi();
            // Local helper: sets EndTime to D3, and StartTime to D1 unless the model set one, then
            // counts with N so a null result counts as 0.
            int Count(ALZongHeYeWuMingXi.ConsumeSearchModel m) { if (m.StartTime == default) m.StartTime = D1; m.EndTime = D3; return N(al.GetConsumeData(m)); }
            // From D2 onward only the two expenses remain.
            Assert.Equal(2, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { StartTime = D2 }));
            // The filter food matches both rows named food plus Tag, so it is not an exact match.
            Assert.Equal(2, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { ConsumeName = "food" }));
            Assert.Equal(1, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { ConsumeType = _In.Id }));
            Assert.Equal(1, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { BalanceType = (int)EnBalanceType.ShouRu }));
            Assert.Equal(2, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { Account = _A.Id }));
            // Flag value 2 returns all three rows and 1 returns none; no entry here has been
            // reversed.
            Assert.Equal(3, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { ChongZhangBiaoZhi = 2 }));
            Assert.Equal(0, Count(new ALZongHeYeWuMingXi.ConsumeSearchModel { ChongZhangBiaoZhi = 1 }));

            var search = al.CreateSearch();
            // Ascending by Amount puts -30 before -20.
            search.Add("ConsumeName").LikeFull("food" + Tag).OrderByAsc("Amount");
            var list = al.GetConsumeData(search);
            Assert.Equal(new[] { -30m, -20m }, list.ConvertAll(r => r.Amount));
        }

        [Fact]
        public void Statistics_ByType_TypePerDay_AccountPerDay_BalanceTypePerDay()
        {
            // The total is 100 - 30 - 20 = 50, and the tout row sums -30 + -20 = -50 over 2 uses.
            var dt = new ALLeiXingTongJi().GetLeiXingTongJiData(new ALLeiXingTongJi.SearchModel { StartDate = D1, EndDate = D3 }, out decimal sum);
            Assert.Equal(50m, sum);
            var outRow = dt.Select("ConsumeTypeName='tout" + Tag + "'")[0];
            Assert.Equal(-50m, decimal.Parse(outRow["SumAmount"].ToString()));
            Assert.Equal("2", outRow["UseCount"].ToString());
            // Limited to b, only its -20 counts.
            new ALLeiXingTongJi().GetLeiXingTongJiData(new ALLeiXingTongJi.SearchModel { StartDate = D1, EndDate = D3, AccountId = _B.Id }, out sum);
            Assert.Equal(-20m, sum);

            // Columns are the date, then tout, then tin; one row per day, with D3 showing 0
            // because nothing was booked that day.
            dt = new ALLeiXingRiTongJi().GetLeiXingRiTongJi(new ALLeiXingRiTongJi.SearchModel { StartDate = D1, EndDate = D3, OnlyHaveAmount = true }, out sum);
            Assert.Equal(50m, sum);
            Assert.Equal(new[] { "日期", "tout" + Tag, "tin" + Tag }, Columns(dt));
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal(100m, Cell(dt, 0, "tin" + Tag));
            Assert.Equal(-50m, Cell(dt, 1, "tout" + Tag));
            Assert.Equal(0m, Cell(dt, 2, "tout" + Tag));

            // Per account per day: row 1 is D2, written as the text 2020-01-02, with a at -30 and
            // b at -20.
            dt = new ALZhangHuRiTongJi().GetData(new ALZhangHuRiTongJi.SearchModel { StartDate = D1, EndDate = D3 }, out sum);
            Assert.Equal(50m, sum);
            Assert.Equal(new[] { "日期", "a" + Tag, "b" + Tag }, Columns(dt));
            Assert.Equal("2020-01-02", dt.Rows[1][0]);
            Assert.Equal(-30m, Cell(dt, 1, "a" + Tag));
            Assert.Equal(-20m, Cell(dt, 1, "b" + Tag));
            Assert.Equal(100m, Cell(dt, 0, "a" + Tag));

            // Nine columns come back; D1 holds income of 100, and D2 holds expenses of -50 with
            // income of 0.
            dt = new ALZiJinRiTongJi().GetData(new ALZiJinRiTongJi.SearchModel { StartDate = D1, EndDate = D3 });
            Assert.Equal(9, dt.Columns.Count);
            Assert.Equal(100m, Cell(dt, 0, "收入"));
            Assert.Equal(-50m, Cell(dt, 1, "支出"));
            Assert.Equal(0m, Cell(dt, 1, "收入"));
        }

        private static string[] Columns(DataTable dt)
        {
            // Collects the column names in table order so they can be compared as an array.
            var names = new string[dt.Columns.Count];
            for (int i = 0; i < names.Length; i++) names[i] = dt.Columns[i].ColumnName;
            return names;
        }
    }
}
