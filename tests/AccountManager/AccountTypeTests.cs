/*
 * xUnit tests driving ALZhangHu and ALZhangMuLeiXing through adding, refusing duplicate names,
 * updating, listing and deleting. Every name carries the base class's Tag, so a search on Tag sees
 * only rows made in this test. The second test also checks paging totals, the category name after
 * an update, and that deleting a type referenced by a booked entry is refused.
 */
using AccountManager.AL;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;
using Xunit;

namespace AccountManagerTests
{
    /// <summary>
    /// 账户(ALZhangHu)与账目类型(ALZhangMuLeiXing)
    /// </summary>
    public class AccountTypeTests : AmTestBase
    {
        [Fact]
        public void Accounts_AddDuplicate_Update_List_Delete()
        {
            var al = new ALZhangHu();
            var a = NewAccount("a");
            var b = NewAccount("b");
            // A new account with a's name is refused, and err carries the message checked next.
            Assert.False(al.AddAccount(new TAccount { ActName = a.ActName }, out string err));
            Assert.Equal("账户名称已存在!", err);

            a.Remark = "r";
            Assert.True(al.UpdateAccount(a, out err), err);
            // Renaming a to b's name is refused, while the update just before, which kept a's own
            // name, succeeded.
            a.ActName = b.ActName;
            Assert.False(al.UpdateAccount(a, out err));
            Assert.Equal("账户名称已使用!", err);

            var search = al.CreateSearch();
            // LikeFull(Tag) matches both accounts, and ascending order puts a first. The refused
            // rename left a's stored name unchanged, so list[0] is still a with Remark r.
            search.Add("ActName").LikeFull(Tag).OrderByAsc("ActName");
            var list = al.GetAccountData(search);
            Assert.Equal(new[] { "a" + Tag, "b" + Tag }, list.ConvertAll(x => x.ActName));
            Assert.Equal("r", list[0].Remark);

            Assert.True(al.DeleteAccount(b, out err));
            // Only a remains after b is deleted.
            Assert.Single(al.GetAccountData(search));
        }

        [Fact]
        public void ConsumeTypes_Page_AddDuplicate_Update_DeleteRefusedWhileUsed()
        {
            var al = new ALZhangMuLeiXing();
            var t1 = NewType("t1", EnConsumeTypeCategory.ZhiChu);
            var t2 = NewType("t2", EnConsumeTypeCategory.ZhiChu);
            var t3 = NewType("t3", EnConsumeTypeCategory.ZhiChu);
            Assert.False(al.AddConsumeType(new TConsumeType { TypeName = t1.TypeName }, out string err));
            Assert.Equal("该名称已存在!", err);

            // Page 1 of size 2 holds two of the three types. count reports the total of 3 on every
            // page, and page 2 holds the single remaining row.
            Assert.Equal(2, al.GetConsumeTypeData(Tag, 1, 2, out int count).Count);
            Assert.Equal(3, count);
            var page2 = Assert.Single(al.GetConsumeTypeData(Tag, 2, 2, out count));
            Assert.Equal(3, count);
            // Category ZhiChu shows as 支出, and OperatorName is the signed-in operator Op.
            Assert.Equal("支出", page2.CategoryName);
            Assert.Equal(Op.Name, page2.OperatorName);

            t2.TypeName = t1.TypeName;
            Assert.False(al.UpdateConsumeType(t2, out err));
            t2.TypeName = "t2x" + Tag;
            t2.Category = (int)EnConsumeTypeCategory.ShouRu;
            Assert.True(al.UpdateConsumeType(t2, out err), err);
            var row = Assert.Single(al.GetConsumeTypeData("t2x" + Tag, 1, 10, out count));
            Assert.Equal("收入", row.CategoryName);

            // An income booked on t3 puts it in use, so deleting t3 is refused while t1, never
            // used, is deleted. That leaves t2x and t3 under the Tag filter, a count of 2.
            Book(true, NewAccount("a"), t3, 5, D1);
            Assert.False(al.DeleteConsumeType(new VConsumeType { Id = t3.Id }, out err));
            Assert.Equal("当前类型已经使用不能删除!", err);
            Assert.True(al.DeleteConsumeType(new VConsumeType { Id = t1.Id }, out err));
            al.GetConsumeTypeData(Tag, 1, 10, out count);
            Assert.Equal(2, count);
        }
    }
}
