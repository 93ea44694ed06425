/*
 * Tests for signing in, editing one's own name and login name, changing the password, and managing
 * operators. Login sets the static LoginInfo that later calls use as the current operator. So each
 * SignIn, SignInAdmin or NewOperator call changes who the following calls run as.
 */
using AccountManager.AL;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;
using Xunit;

namespace AccountManagerTests
{
    /// <summary>
    /// 登录、修改用户信息与密码(ALLogin); 操作员管理(ALCaoZuoYuan)
    /// </summary>
    public class LoginOperatorTests : AmTestBase
    {
        [Fact]
        public void Login_RightWrong_AndManager()
        {
            var al = new ALLogin();
            // A wrong password or an unknown login name fails; only the right pair succeeds and
            // points LoginInfo at Op.
            Assert.False(al.Login(Op.LoginName, "1234"));
            Assert.False(al.Login(Op.LoginName + "x", "123"));
            Assert.True(al.Login(Op.LoginName, "123"));
            Assert.Equal(Op.Id, LoginInfo.OperatorId);
            Assert.Equal(Op.Name, LoginInfo.LoginState.Name);
            // 由管理员新建的操作员不是管理员; 种子操作员 admin 是
            Assert.False(LoginInfo.IsManager);
            SignInAdmin();
            Assert.True(LoginInfo.IsManager);
        }

        [Fact]
        public void UpdateUserInfo_TakenNameRefused_OwnNameKept()
        {
            var other = NewOperator("other");
            SignIn(Op);
            var al = new ALLogin();
            // Taking other's login name is refused even with a new name, and so is taking other's
            // name with a new login name; an empty name is refused as well.
            Assert.False(al.UpdateUserInfo("n" + Tag, other.LoginName, out string err));
            Assert.Equal("用户名或登录名已被占用!", err);
            Assert.False(al.UpdateUserInfo(other.Name, "l" + Tag, out err));
            Assert.False(al.UpdateUserInfo("", "l" + Tag, out err));
            // 自己原来的名称不算被占用
            Assert.True(al.UpdateUserInfo(Op.Name, Op.LoginName, out err), err);
            Assert.True(al.UpdateUserInfo("n" + Tag, "l" + Tag, out err), err);
            Assert.Equal("l" + Tag, LoginInfo.LoginState.LoginName);
            // After the rename the new login name works, the old one fails, and LoginState already
            // shows the new login name.
            Assert.True(al.Login("l" + Tag, "123"));
            Assert.False(al.Login(Op.LoginName, "123"));
        }

        [Fact]
        public void ChangePassword_WrongOld_Mismatch_Ok()
        {
            var al = new ALLogin();
            // Mismatched new passwords and a wrong old password each give their own message.
            Assert.False(al.ChangePassword("123", "a1", "a2", out string err));
            Assert.Equal("两次密码不一致!", err);
            Assert.False(al.ChangePassword("999", "a1", "a1", out err));
            Assert.Equal("原密码不正确!", err);
            Assert.True(al.ChangePassword("123", "Ab1", "Ab1", out err), err);
            Assert.False(al.Login(Op.LoginName, "123"));
            // Passwords are compared case-sensitively: ab1 fails where Ab1 succeeds.
            Assert.False(al.Login(Op.LoginName, "ab1"));
            Assert.True(al.Login(Op.LoginName, "Ab1"));
            // 存的是密码的哈希, 不是明文; 以存储值本身不能登录
            string stored = al.DA.GetModel<TOperator>(Op.Id).LoginPwd;
            Assert.NotEqual("Ab1", stored);
            Assert.False(al.Login(Op.LoginName, stored));
        }

        [Fact]
        public void Operators_AddDuplicate_Update_List_Delete()
        {
            SignInAdmin();
            // Kept to check that a new operator's OperatorId records the admin who created it.
            var adminId = LoginInfo.OperatorId;
            var al = new ALCaoZuoYuan();
            // A login name already in use is refused even with a new name.
            Assert.False(al.AddOperator(new TOperator { Name = "x" + Tag, LoginName = Op.LoginName }, out string err));
            Assert.Equal("用户名或登录名重复!", err);

            var op = NewOperator("new");
            var search = al.CreateSearch();
            search.Add("Id").Equal(op.Id);
            var row = Assert.Single(al.GetOperatorList(search));
            // 默认密码 123 存为哈希
            Assert.NotEqual("123", row.LoginPwd);
            Assert.False(new ALLogin().Login(op.LoginName, row.LoginPwd));
            Assert.True(new ALLogin().Login(op.LoginName, "123"));
            // Logging in as the new operator changed the current user, so admin signs in again for
            // the admin calls that follow.
            SignInAdmin();
            Assert.Equal(adminId, row.OperatorId);

            op.Name = "ren" + Tag;
            Assert.True(al.UpdateOperator(op, out err), err);
            Assert.Equal("ren" + Tag, Assert.Single(al.GetOperatorList(search)).Name);
            // Renaming op to Op's name is refused.
            Assert.False(al.UpdateOperator(new TOperator { Id = op.Id, Name = Op.Name, LoginName = op.LoginName }, out err));

            Assert.True(al.DeleteOperator(op, out err));
            // After the delete the list is empty and the operator can no longer log in.
            Assert.Equal(0, N(al.GetOperatorList(search)));
            Assert.False(new ALLogin().Login(op.LoginName, "123"));
        }
    }
}
