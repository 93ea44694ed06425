/*
 * Base fixture for the bookkeeping tests; xUnit constructs it for each test. The constructor signs
 * in as admin to create the operator Op, then signs in as Op. The helpers create accounts, types
 * and entries through the business classes and assert that each call succeeded. Balances and rows
 * are read back through DA. Dispose walks every operator created, clearing their data, then
 * deletes them as admin.
 */
using System;
using System.Collections.Generic;
using AccountManager.AL;
using AccountManager.AL.Enums;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;
using Xunit;

namespace AccountManagerTests
{
    /// <summary>
    /// 记账程序测试的公共部分: 管理员(admin/123)新建一个操作员并以其登录; 测试后清除其数据并删除该操作员
    /// </summary>
    public abstract class AmTestBase : IDisposable
    {
        /// <summary>本次测试的名称后缀</summary>
        protected readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>本次测试的操作员</summary>
        protected readonly TOperator Op;
        /// <summary>固定的发生日期</summary>
        protected static readonly DateTime D1 = new DateTime(2020, 1, 1), D2 = D1.AddDays(1), D3 = D1.AddDays(2);
        /// <summary>
        /// Every operator made by NewOperator, Op included, so Dispose can clear and delete each
        /// one.
        /// </summary>
        private readonly List<TOperator> _Ops = new List<TOperator>();

        protected AmTestBase()
        {
            Op = NewOperator("op");
            SignIn(Op);
        }

        /// <summary>管理员新建操作员(默认密码 123)</summary>
        protected TOperator NewOperator(string name)
        {
            // Adding operators is done as admin, so this leaves admin signed in; callers sign in
            // again afterwards, as the constructor does for Op.
            SignInAdmin();
            // Name and LoginName both carry Tag so they don't collide with other tests; no
            // password is set, and SignIn expects 123.
            var op = new TOperator { Name = name + Tag, LoginName = name + Tag };
            Assert.True(new ALCaoZuoYuan().AddOperator(op, out string err), err);
            _Ops.Add(op);
            return op;
        }

        protected static void SignInAdmin() => Assert.True(new ALLogin().Login("admin", "123"));
        protected static void SignIn(TOperator op) => Assert.True(new ALLogin().Login(op.LoginName, "123"));

        protected TAccount NewAccount(string name)
        {
            // The PY value is the same for every account made in one test; only ActName differs.
            var m = new TAccount { ActName = name + Tag, ActNamePY = "PY" + Tag };
            Assert.True(new ALZhangHu().AddAccount(m, out string err), err);
            return m;
        }

        protected TConsumeType NewType(string name, EnConsumeTypeCategory cat, bool isPublic = false)
        {
            var m = new TConsumeType { TypeName = name + Tag, TypeNamePY = "T" + Tag, Category = (int)cat, IsPublic = isPublic };
            Assert.True(new ALZhangMuLeiXing().AddConsumeType(m, out string err), err);
            return m;
        }

        /// <summary>记一笔收入(income)或支出</summary>
        protected TConsume Book(bool income, TAccount act, TConsumeType type, decimal amount, DateTime date, string name = "entry")
        {
            // ConsumeName carries Tag, and the same instance is returned so that callers can read
            // its Id afterwards.
            var m = new TConsume { AccountId = act.Id, ConsumeTypeId = type.Id, Amount = amount, ConsumeDate = date, ConsumeName = name + Tag };
            var al = new ALJiZhangView();
            // The out variable declared in the first branch is also assigned in the second, so err
            // holds the message from whichever call ran.
            Assert.True(income ? al.AddInConsume(m, out string err) : al.AddOutConsume(m, out err), err);
            return m;
        }

        /// <summary>
        /// Reads the account row from the database, so it shows balance changes made by the
        /// business calls rather than the test's own copy.
        /// </summary>
        protected static decimal BalanceOf(TAccount act) => new ALZhangHu().DA.GetModel<TAccount>(act.Id).Balance;

        /// <summary>列表行数(框架对空结果返回 null)</summary>
        protected static int N<T>(List<T> list) => list == null ? 0 : list.Count;

        /// <summary>
        /// Gives null once the entry row is gone, which the undo test asserts.
        /// </summary>
        protected static VConsume RowOf(string id) => new ALZhangHu().DA.GetModel<VConsume>(id);

        public void Dispose()
        {
            foreach (var op in _Ops)
            {
                // LoginInfo is set to only this operator's Id before ClearAllData, so the clearing
                // runs as that operator.
                LoginInfo.SetLoginInfo(new LoginInfoModel { OperatorId = op.Id });
                new ALDataManager().ClearAllData();
            }
            // Data is cleared before admin signs in to delete the operators; each DeleteOperator
            // result is ignored, so one refusal does not stop the rest.
            SignInAdmin();
            foreach (var op in _Ops)
                new ALCaoZuoYuan().DeleteOperator(op, out _);
        }
    }
}
