/*
 * Adds, updates, lists and deletes operator records through DA. Adding and updating first run an
 * existence query on the shared CommonSearch condition object from ALBase. That query rejects a
 * login name or display name already held by another operator. CommonSearch is cleared before each
 * query because it is shared state, and leftover conditions would change the result.
 */
using System.Collections.Generic;
using AccountManager.TableModel.Model;
using SelvaZa.Framework.Common.Models;

namespace AccountManager.AL
{
    /// <summary>
    /// 操作员管理
    /// </summary>
    public class ALCaoZuoYuan : ALBase
    {
        /// <summary>
        /// 添加操作员
        /// </summary>
        /// <param name="model">登录用户编号</param>
        /// <param name="errMsg">操作错误提示</param>
        /// <returns>操作是否成功</returns>
        public bool AddOperator(TOperator model, out string errMsg)
        {
            CommonSearch.Clear();
            // The condition matches either field, so a new operator is refused if its login name
            // or its display name is already used by any existing operator.
            CommonSearch.Add("LoginName").Equal(model.LoginName).Or("Name").Equal(model.Name);
            bool haveOper = DA.IsExist<TOperator>(CommonSearch);

            if (haveOper)
            {
                errMsg = "用户名或登录名重复!";
                return false;
            }
            else
            {
                errMsg = null;

                // The caller's values for both timestamps, Id, password and creator are
                // overwritten. The password is always the hash of a fixed initial string, and the
                // creator is the logged-in operator.
                model.LastTime = GetNowTime();
                model.AddTime = GetNowTime();
                model.Id = GetGuid();
                model.LoginPwd = HashPassword("123");
                model.OperatorId = Runtime.LoginInfo.OperatorId;

                DA.Add(model);

                return true;
            }
        }

        /// <summary>
        /// 修改操作员
        /// </summary>
        /// <param name="model">登录用户编号</param>
        /// <param name="errMsg">操作错误提示</param>
        /// <returns>操作是否成功</returns>
        public bool UpdateOperator(TOperator model, out string errMsg)
        {
            CommonSearch.Clear();
            // The Id exclusion keeps the operator being edited from matching its own row, so
            // saving it with unchanged names is not reported as a conflict.
            CommonSearch.Add("LoginName").Equal(model.LoginName)
                .Or("Name").Equal(model.Name)
                .AddGroup().And("Id").EqualNot(model.Id);
            bool haveOper = DA.IsExist<TOperator>(CommonSearch);

            if (haveOper)
            {
                errMsg = "用户名或登录名已被占用!";
                return false;
            }
            else
            {
                errMsg = null;

                model.LastTime = GetNowTime();

                // Only these four columns are written, so the stored password, AddTime and creator
                // OperatorId keep their values.
                DA.Update(model, "LastTime", "LoginName", "Name", "NamePY");

                return true;
            }
        }

        public List<TOperator> GetOperatorList(ISearch serObj)
        {
            List<TOperator> list = DA.GetList<TOperator>(serObj);
            return list;
        }

        /// <summary>
        /// Deletes by Id alone and returns true without checking the result; errMsg is set to empty
        /// rather than null.
        /// </summary>
        public bool DeleteOperator(TOperator selModel,out string errMsg)
        {
            errMsg = string.Empty;
            DA.Delete<TOperator>(selModel.Id);
            return true;
        }
    }
}
