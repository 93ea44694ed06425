/*
 * Tests that trace one account's balance through income, expense, reversal, edit and undo, then
 * check transfers between two accounts and reconciliation to a target balance. Each step checks
 * two values: the account balance read through BalanceOf, and the Balance stored on the entry row.
 * The row's balance is the account balance right after that entry.
 */
using System;
using AccountManager.AL;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;
using Xunit;

namespace AccountManagerTests
{
    /// <summary>
    /// 记账(ALJiZhangView)、转账(ALZhuangZhang)、对账(ALZhangHuDuiZhang)
    /// </summary>
    public class BookkeepingTests : AmTestBase
    {
        [Fact]
        public void IncomeExpense_Reverse_Edit_Undo_List()
        {
            var al = new ALJiZhangView();
            var a = NewAccount("a");
            var t = NewType("t", EnConsumeTypeCategory.ZhiChu);
            // Nothing has been booked yet, so undo has nothing to take back.
            Assert.False(al.UndoLastAccount(out string err));
            Assert.Equal("当日没有要撤销的收入或支出的记录!", err);
            // A zero amount is refused, and so is an entry without an account, each with its own
            // message.
            Assert.False(al.AddInConsume(new TConsume { AccountId = a.Id, ConsumeTypeId = t.Id, Amount = 0 }, out err));
            Assert.Equal("发生额非法!", err);
            Assert.False(al.AddOutConsume(new TConsume { ConsumeTypeId = t.Id, Amount = 5 }, out err));
            Assert.Equal("请选择账户!", err);
            // 中途出错(账目类型不存在)时整笔回滚
            Assert.False(al.AddInConsume(new TConsume { AccountId = a.Id, ConsumeTypeId = "none", Amount = 5, ConsumeDate = D1 }, out err));
            Assert.Equal(0m, BalanceOf(a));

            // An income of -100 is stored as +100: the sign comes from income versus expense, not
            // from the amount given.
            var inc = Book(true, a, t, -100, D1, "in");
            Assert.Equal(100m, BalanceOf(a));
            Assert.Equal(100m, RowOf(inc.Id).Balance);
            // An expense of 30 is stored with Amount -30, leaving 100 - 30 = 70.
            var exp = Book(false, a, t, 30, D2, "out");
            // Kept because rebooking exp below leaves exp.Id pointing at the new row.
            var exp1Id = exp.Id;
            Assert.Equal(-30m, RowOf(exp1Id).Amount);
            Assert.Equal(70m, RowOf(exp1Id).Balance);
            // 同一实体再记一笔: 记录中的余额为记账后的账户余额
            Assert.True(al.AddOutConsume(exp, out err), err);
            // The second expense gives 70 - 30 = 40, and the new row stores 40 while the first
            // still stores 70.
            Assert.Equal(40m, BalanceOf(a));
            Assert.Equal(40m, RowOf(exp.Id).Balance);
            Assert.Equal("支出", RowOf(exp.Id).BalanceTypeName);

            // D1 to D2 with the expense balance type matches both expense rows.
            var s = new ALJiZhangView.ConsumeSearchModel { StartTime = D1, EndTime = D2, BalanceType = (int)EnBalanceType.ZhiChu };
            Assert.Equal(2, al.GetConsumeData(s).Count);

            // 冲账: 余额退回, 原记录与冲账记录都不再列出, 冲账记录不能再冲
            Assert.True(al.ChongZhang(RowOf(exp1Id), out err), err);
            // Reversing the first expense returns its 30: 40 + 30 = 70.
            Assert.Equal(70m, BalanceOf(a));
            var list = al.GetConsumeData(s);
            Assert.Equal(exp.Id, Assert.Single(list).Id);
            // The reversal row is found under D2, the original's date, with the expense-reversal
            // type; it has Amount +30 and Balance 70.
            var detail = new ALZongHeYeWuMingXi().GetConsumeData(new ALZongHeYeWuMingXi.ConsumeSearchModel
            { StartTime = D2, EndTime = D2, BalanceType = (int)EnBalanceType.ZhiChuChongZhang });
            var rev = Assert.Single(detail);
            Assert.Equal(30m, rev.Amount);
            Assert.Equal(70m, rev.Balance);
            // Neither the reversal row nor the already-reversed original can be reversed, and the
            // balance stays at 70.
            Assert.False(al.ChongZhang(rev, out err));
            Assert.Equal("冲账类型错误!", err);
            Assert.False(al.ChongZhang(RowOf(exp1Id), out err));
            Assert.Equal("该记录已冲账!", err);
            Assert.Equal(70m, BalanceOf(a));

            // Loads the income's raw row; only its name and date change, and its Amount stays 100
            // after EditConsume.
            var edit = new ALZhangHu().DA.GetModel<TConsume>(inc.Id);
            edit.ConsumeName = "edited" + Tag;
            edit.ConsumeDate = D3;
            Assert.True(al.EditConsume(edit, out err));
            Assert.Equal("edited" + Tag, RowOf(inc.Id).ConsumeName);
            Assert.Equal(D3, RowOf(inc.Id).ConsumeDate);
            Assert.Equal(100m, RowOf(inc.Id).Amount);

            // 撤销当日最后一笔(第二笔支出)
            Assert.True(al.UndoLastAccount(out err), err);
            // Undo deletes the second expense row and adds back its 30: 70 + 30 = 100.
            Assert.Null(RowOf(exp.Id));
            Assert.Equal(100m, BalanceOf(a));
            // 冲账后的收入不算当日最后一笔: 撤销不再动余额, 原记录与冲账记录都留下
            Assert.True(al.ChongZhang(RowOf(inc.Id), out err), err);
            // Reversing the income removes 100: 100 - 100 = 0.
            Assert.Equal(0m, BalanceOf(a));
            Assert.False(al.UndoLastAccount(out err));
            Assert.Equal(0m, BalanceOf(a));
            Assert.NotNull(RowOf(inc.Id));
        }

        [Fact]
        public void Transfer_BothWays_SameAccountRefused()
        {
            var al = new ALZhuangZhang();
            var a = NewAccount("a");
            var b = NewAccount("b");
            var t = NewType("zz", EnConsumeTypeCategory.GongGong);
            Book(true, a, t, 100, D1);
            // Using one account on both sides is refused before any balance moves.
            var m = new ALZhuangZhang.ZhuanZhangModel { OutAccountId = a.Id, InAccountId = a.Id, ConsumeTypeId = t.Id, Amount = 40 };
            Assert.False(al.ZhuanZhang(m, out string err));
            Assert.Equal("转入账户与转出账户相同!", err);

            m.InAccountId = b.Id;
            // Moving 40 takes a from 100 to 60 and b from 0 to 40; the return of 10 then gives 70
            // and 30.
            Assert.True(al.ZhuanZhang(m, out err), err);
            Assert.Equal(60m, BalanceOf(a));
            Assert.Equal(40m, BalanceOf(b));
            Assert.True(al.ZhuanZhang(new ALZhuangZhang.ZhuanZhangModel { OutAccountId = b.Id, InAccountId = a.Id, ConsumeTypeId = t.Id, Amount = 10, OutRemark = "back" + Tag }, out err), err);
            Assert.Equal(70m, BalanceOf(a));
            Assert.Equal(30m, BalanceOf(b));

            // The transfer model carries no date, and both of b's rows are found under today's
            // date.
            var rows = new ALZhangHuDetail().GetConsumeData(new ALZhangHuDetail.ConsumeSearchModel { StartTime = DateTime.Today, EndTime = DateTime.Today, Account = b.Id });
            Assert.Equal(2, rows.Count);
            var back = rows.Find(r => r.ConsumeName == "back" + Tag);
            Assert.Equal((int)EnBalanceType.ZhuanZhangZhiChu, back.BalanceTypeId);
            Assert.Equal("转账支出", back.BalanceTypeName);
            // The outgoing 10 is stored as -10 with b's balance 40 - 10 = 30.
            Assert.Equal(-10m, back.Amount);
            Assert.Equal(30m, back.Balance);
            // The first transfer gave no remark, and its incoming row on b is named 转账.
            Assert.Equal("转账收入", rows.Find(r => r.ConsumeName == "转账").BalanceTypeName);
        }

        [Fact]
        public void VerifyAccount_ToNewBalance_EqualRefused()
        {
            var al = new ALZhangHuDuiZhang();
            var a = NewAccount("a");
            var t = NewType("dz", EnConsumeTypeCategory.GongGong);
            Book(true, a, t, 100, D1);
            // A target equal to the current balance of 100 is refused.
            Assert.False(al.VerifyAccount(a.Id, t.Id, 100, out string err));
            Assert.Equal("原余额与现余额相等不需要对账!", err);
            // Reconciling to 80 books 80 - 100 = -20 as an expense; reconciling to 95 then books
            // 95 - 80 = +15 as income.
            Assert.True(al.VerifyAccount(a.Id, t.Id, 80, out err), err);
            Assert.True(al.VerifyAccount(a.Id, t.Id, 95, out err), err);
            Assert.Equal(95m, BalanceOf(a));
            // The range is today, yet the income booked for D1 is returned, so IsAddTime applies
            // the range to when rows were entered.
            var rows = new ALZongHeYeWuMingXi().GetConsumeData(new ALZongHeYeWuMingXi.ConsumeSearchModel
            { StartTime = DateTime.Today, EndTime = DateTime.Today, IsAddTime = true, Account = a.Id });
            // 按录入时间倒序
            Assert.Equal(new[] { "对账收入:15:95", "对账支出:-20:80", "收入:100:100" },
                rows.ConvertAll(r => r.BalanceTypeName + ":" + r.Amount.ToString("0") + ":" + r.Balance.ToString("0")));
        }
    }
}
