/*
 * Handles login and the logged-in operator's own name and password changes. Login finds the
 * operator by login name, checks the password with CheckPassword and stores a session in
 * Runtime.LoginInfo. The other methods take the operator Id from that session, so they need a
 * successful Login first.
 */
using AccountManager.TableModel.Model;
using SelvaZa.Framework.Common.Models;

namespace AccountManager.AL
{
    /// <summary>
    /// 登录管理
    /// </summary>
    public class ALLogin:ALBase
    {
        public bool Login(string loginName,string loginPwd)
        {
            CommonSearch.Clear();
            CommonSearch.Add("LoginName").Equal(loginName);
            var list = DA.GetList<TOperator>(CommonSearch);

            // Login succeeds only with exactly one matching record; no match, or duplicate login
            // names, fails like a wrong password.
            if (list != null && list.Count == 1 && CheckPassword(loginPwd, list[0].LoginPwd))
            {
                var opModel = list[0];
                Runtime.LoginInfo.SetLoginInfo(new Runtime.LoginInfoModel()
                {
                    LoginName = opModel.LoginName,
                    LoginTime = GetNowTime(),
                    Name = opModel.Name,
                    OperatorId = opModel.Id,
                    IsManager = string.IsNullOrEmpty(opModel.OperatorId)
                });
                return true;
            }
            return false;
        }

        public bool UpdateUserInfo(string newUserName, string newLoginName, out string errMsg)
        {
            if (string.IsNullOrEmpty(newUserName) || string.IsNullOrEmpty(newLoginName))
            {
                errMsg = "登录名或用户名不能为空!";
                return false;
            }
            else
            {
                CommonSearch.Clear();
                // The operator's own Id is excluded so that keeping one of the current names does
                // not count as taken.
                CommonSearch.Add("LoginName").Equal(newLoginName)
                    .Or("Name").Equal(newUserName)
                    .AddGroup().And("Id").EqualNot(Runtime.LoginInfo.OperatorId);
                bool haveOper = DA.IsExist<TOperator>(CommonSearch);

                if (haveOper)
                {
                    errMsg = "用户名或登录名已被占用!";
                    return false;
                }
                else
                {
                    // A new model carries only the Id and the changed fields, and the column list
                    // limits the update to those, so the password and other stored values stay
                    // unchanged.
                    var model = new TOperator();
                    model.Id = Runtime.LoginInfo.OperatorId;
                    model.LastTime = GetNowTime();
                    model.Name = newUserName;
                    model.LoginName = newLoginName;
                    DA.Update(model, "LoginName", "Name", "LastTime");
                    errMsg = null;
                    // The session is updated after the database write so the displayed identity
                    // matches the stored one.
                    Runtime.LoginInfo.LoginState.LoginName = newLoginName;
                    Runtime.LoginInfo.LoginState.Name = newUserName;

                    return true;
                }
            }
        }

        public bool ChangePassword(string oldPwd, string newPwd, string rNewPwd, out string errMsg)
        {
            // The two new entries are compared before any database access, and a mismatch returns
            // at once.
            if (newPwd != rNewPwd)
            {
                errMsg = "两次密码不一致!";
                return false;
            }
            else
            {
                CommonSearch.Clear();
                CommonSearch.Add("Id").Equal(Runtime.LoginInfo.OperatorId);
                var list = DA.GetList<TOperator>(CommonSearch);
                // The old password is checked against the stored hash with CheckPassword; a
                // missing record also counts as a wrong password.
                bool haveOper = list != null && list.Count == 1 && CheckPassword(oldPwd, list[0].LoginPwd);

                if (!haveOper)
                {
                    errMsg = "原密码不正确!";
                    return false;
                }
                else
                {
                    var model = new TOperator();
                    model.Id = Runtime.LoginInfo.OperatorId;
                    model.LastTime = GetNowTime();
                    // The new password is stored only as a hash, and the update writes only
                    // LastTime and LoginPwd.
                    model.LoginPwd = HashPassword(newPwd);
                    DA.Update(model, "LastTime", "LoginPwd");
                    errMsg = null;

                    return true;
                }
            }
        }
    }
}
