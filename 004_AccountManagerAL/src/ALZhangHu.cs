/*
 * Lists, adds, updates and deletes TAccount rows. Add and update first ask DA.IsExist whether
 * another account of the logged-in operator already has the name, and if so they return false with
 * a message in errMsg. Otherwise they stamp ids and times and write the row.
 */
using System.Collections.Generic;
using AccountManager.TableModel.Model;
using AccountManager.Runtime;

namespace AccountManager.AL
{
    /// <summary>
    /// 账户类 AL层
    /// </summary>
    public class ALZhangHu:ALBase
    {
        /// <summary>
        /// 根据账户类型获取数据
        /// </summary>
        /// <param name="serObj"></param>
        /// <returns></returns>
        public List<TAccount> GetAccountData(SelvaZa.Framework.Common.Models.ISearch serObj)
        {
            // Uses the caller's search object as given rather than CommonSearch.
            var dataList = DA.GetList<TAccount>(serObj);
            return dataList;
        }

        /// <summary>
        /// 添加账户
        /// </summary>
        /// <param name="model">实体值</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>添加成果为真</returns>
        public bool AddAccount(TAccount model,out string errMsg)
        {
            CommonSearch.Clear();
            CommonSearch.Add("ActName").Equal(model.ActName)
                .And("OperatorId").Equal(LoginInfo.OperatorId); 

            bool isExist=DA.IsExist<TAccount>(CommonSearch);

            if (isExist)
            {
                errMsg = "账户名称已存在!";
                return false;
            }

            // The Id, both timestamps and the operator are set here, so any values the caller put
            // in these fields are overwritten.
            model.Id = GetGuid();
            model.AddTime = GetNowTime();
            model.LastTime = GetNowTime();
            model.OperatorId = LoginInfo.OperatorId;

            errMsg=string.Empty;
            DA.Add(model);
            return true;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model">实体类</param>
        /// <param name="errMsg">错误说明</param>
        /// <returns></returns>
        public bool UpdateAccount(TAccount model, out string errMsg)
        {
            CommonSearch.Clear();
            // Excluding the account's own Id lets an account keep its current name, while a name
            // used by another account of the same operator is still blocked.
            CommonSearch.Add("Id").EqualNot(model.Id)
                .And("ActName").Equal(model.ActName)
                .And("OperatorId").Equal(LoginInfo.OperatorId); ;

            bool isExist = DA.IsExist<TAccount>(CommonSearch);

            if (isExist)
            {
                errMsg = "账户名称已使用!";
                return false;
            }

            errMsg = string.Empty;
            model.LastTime = GetNowTime();
            // Only the name, pinyin, remark and LastTime columns are written; Balance and UseCount
            // stay as stored.
            DA.Update(model, "ActName",
                "ActNamePY","Remark",
                "LastTime");
            return true;
        }

        #region DeleteAccount 删除账户

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="selModel">选中的账户</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>删除成功返回真</returns>
        public bool DeleteAccount(TAccount selModel, out string errMsg)
        {
            // Deletes by Id alone and returns true with an empty errMsg whenever Delete does not
            // throw.
            DA.Delete<TAccount>(selModel.Id);
            errMsg = string.Empty;
            return true;
        }
        #endregion DeleteAccount 删除账户
    }
}
