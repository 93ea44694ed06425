/*
 * Tests for the drop-down data sources, the default-data import and the clearing calls, and the
 * rule that each operator sees only its own rows plus public types. Everything depends on who is
 * signed in through LoginInfo. The tests switch users with SignIn or SignInAdmin and then compare
 * what the same calls return.
 */
using System.Linq;
using AccountManager.AL;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;
using Xunit;

namespace AccountManagerTests
{
    /// <summary>
    /// 下拉数据(ALComboxHelper, ALComboxListHelper)、数据管理(ALDataManager)、操作员之间的数据隔离(DACommon)
    /// </summary>
    public class DataComboxIsolationTests : AmTestBase
    {
        [Fact]
        public void ComboxData_BalanceTypes_Categories_Accounts_ConsumeTypes()
        {
            var dt = new ALComboxHelper().GetBalanceTypeData();
            // Nine balance types come back, the first being 全部; row 1008 is 转账收入.
            Assert.Equal(9, dt.Rows.Count);
            Assert.Equal("全部", dt.Rows[0]["BalanceTypeName"]);
            Assert.Equal("转账收入", dt.Select("Id='1008'")[0]["BalanceTypeName"]);
            dt = new ALComboxHelper().GetConsumeTypeCategory();
            // Categories come back in the order public, expense, income.
            Assert.Equal(new[] { "公共类型", "支出", "收入" }, dt.Rows.Cast<System.Data.DataRow>().Select(r => r["CategoryName"].ToString()));

            var a = NewAccount("acct");
            NewAccount("other");
            var al = new ALComboxListHelper();
            // A filter of acct plus Tag matches only a, while an empty filter returns both of Op's
            // accounts.
            var rows = al.GetAccountData("acct" + Tag);
            Assert.Equal(a.Id, Assert.Single(rows.Rows.Cast<System.Data.DataRow>())["Id"]);
            Assert.Equal(2, al.GetAccountData("").Rows.Count);

            NewType("zc", EnConsumeTypeCategory.ZhiChu);
            NewType("sr", EnConsumeTypeCategory.ShouRu);
            NewType("gg", EnConsumeTypeCategory.GongGong);
            // Asking for expense types returns the expense and public ones but not the income
            // type. The rows are sorted ordinally so the check doesn't depend on the returned
            // order; None returns all three.
            var types = al.GetConsumeType(Tag, EnConsumeTypeCategory.ZhiChu).Rows.Cast<System.Data.DataRow>()
                .Select(r => r["TypeName"] + ":" + r["CategoryName"]).OrderBy(x => x, System.StringComparer.Ordinal);
            Assert.Equal(new[] { "gg" + Tag + ":公共类型", "zc" + Tag + ":支出" }, types);
            Assert.Equal(3, al.GetConsumeType(Tag, EnConsumeTypeCategory.None).Rows.Count);
        }

        [Fact]
        public void DataManager_Import_ClearConsume_ClearAll()
        {
            var dm = new ALDataManager();
            // After two imports there is still exactly one 现金 and one 银行卡, ordered here by name
            // length.
            dm.ImportDefaultData();
            dm.ImportDefaultData();
            var accounts = new ALComboxListHelper().GetAccountData("");
            Assert.Equal(new[] { "现金", "银行卡" }, accounts.Rows.Cast<System.Data.DataRow>().Select(r => r["ActName"].ToString()).OrderBy(x => x.Length));
            // 默认账目类型是公共模版
            var wage = Assert.Single(new ALZhangMuLeiXing().GetConsumeTypeData("工资", 1, 10, out _));
            Assert.Equal("收入", wage.CategoryName);
            Assert.True(wage.IsPublic);

            // Book reads only Ids, so entities carrying just the Id are enough for the account and
            // type.
            var cash = new TAccount { Id = accounts.Select("ActName='现金'")[0]["Id"].ToString() };
            Book(true, cash, new TConsumeType { Id = wage.Id }, 80, D1);
            Assert.Equal(80m, BalanceOf(cash));
            // ClearConsume removes the entry and puts the balance back from 80 to 0, while the
            // account itself remains.
            dm.ClearConsume();
            Assert.Equal(0m, BalanceOf(cash));
            Assert.Equal(0, N(new ALZhangHuDetail().GetConsumeData(new ALZhangHuDetail.ConsumeSearchModel { StartTime = D1, EndTime = D1 })));

            NewType("own", EnConsumeTypeCategory.ZhiChu);
            // ClearAllData removes Op's accounts and Op's own types. The ?? covers a null list
            // when no types are left.
            dm.ClearAllData();
            Assert.Equal(0, new ALComboxListHelper().GetAccountData("").Rows.Count);
            Assert.DoesNotContain(new ALZhangMuLeiXing().GetConsumeTypeData(null, 1, 1000, out _) ?? new System.Collections.Generic.List<VConsumeType>(), t => t.OperatorId == Op.Id);

            // 另一个操作员导入后清空所有数据，公共的默认账目类型仍在
            SignIn(NewOperator("b"));
            // Operator b imports and then clears; afterwards Op is signed in again to look at the
            // remaining types.
            dm.ImportDefaultData();
            dm.ClearAllData();
            SignIn(Op);
            var names = new ALComboxListHelper().GetConsumeType("", EnConsumeTypeCategory.None).Rows.Cast<System.Data.DataRow>().Select(r => r["TypeName"].ToString());
            // Assert.Subset takes the expected superset first, so every type name Op can see must
            // be one of these seven.
            Assert.Subset(new System.Collections.Generic.HashSet<string>(names), new System.Collections.Generic.HashSet<string> { "餐饮", "交通", "购物", "工资", "其它收入", "转账", "对账" });
        }

        [Fact]
        public void Operators_SeeOnlyOwnRows_AndPublicTypes()
        {
            var mine = NewAccount("mine");
            NewType("private", EnConsumeTypeCategory.ZhiChu);
            NewType("public", EnConsumeTypeCategory.ZhiChu, true);
            // Op now has one account, a private and a public expense type, and an income type with
            // one entry.
            Book(true, mine, NewType("t", EnConsumeTypeCategory.ShouRu), 10, D1);

            // A new operator b sees none of Op's accounts or entries, and of Op's types only the
            // public one.
            SignIn(NewOperator("b"));
            Assert.Equal(0, N(new ALZhangHu().GetAccountData(new ALZhangHu().CreateSearch())));
            Assert.Equal(0, new ALComboxListHelper().GetAccountData(Tag).Rows.Count);
            var al = new ALZongHeYeWuMingXi();
            Assert.Equal(0, N(al.GetConsumeData(al.CreateSearch())));
            var types = new ALZhangMuLeiXing().GetConsumeTypeData(Tag, 1, 10, out _).ConvertAll(t => t.TypeName);
            Assert.Equal(new[] { "public" + Tag }, types);
            // 统计也只算自己的记录
            new ALLeiXingTongJi().GetLeiXingTongJiData(new ALLeiXingTongJi.SearchModel { StartDate = D1, EndDate = D1 }, out decimal sum);
            Assert.Equal(0m, sum);

            // 管理员看到所有操作员的账目类型
            SignInAdmin();
            // Admin sees all three of Op's types carrying Tag: private, public and t.
            Assert.Equal(3, new ALZhangMuLeiXing().GetConsumeTypeData(Tag, 1, 10, out _).Count);
        }
    }
}
