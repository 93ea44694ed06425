/*
 * Pages, adds, updates and deletes consume types. Add and update reject a TypeName that another
 * matching TConsumeType row already has. Delete refuses when any TConsume row uses the type. Each
 * failure returns false with the reason in errMsg.
 */
using System.Collections.Generic;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// 账目类型 AL层
    /// </summary>
    public class ALZhangMuLeiXing : ALBase 
    {
        #region GetConsumeTypeData 获取账目类型数据

        /// <summary>
        /// 获取账目类型数据
        /// </summary>
        /// <param name="searchValue">查询条件</param>
        /// <param name="pageNo">查询页数</param>
        /// <param name="onePageCount">每页数量</param>
        /// <param name="recordCount">总计数量</param>
        /// <returns></returns>
        public List<VConsumeType> GetConsumeTypeData(string searchValue, 
            int pageNo,int onePageCount, out int recordCount)
        {
            CommonSearch.Clear();
            // A null or empty searchValue leaves only the sort and the paging, so all types are
            // listed page by page.
            if (!string.IsNullOrEmpty(searchValue))
            {
                CommonSearch.Add("TypeName").LikeFull(searchValue)
                    .Or("TypeNamePY").LikeRight(searchValue);
            }
            CommonSearch.OrderByDesc("UseCount");
            CommonSearch.OnePage = onePageCount;
            CommonSearch.PageNo = pageNo;
            var dataList = DA.GetList<VConsumeType>(CommonSearch);
            // RecordCount is read from the shared search object after GetList, so it belongs to
            // this query and reaches the caller through recordCount.
            recordCount = CommonSearch.RecordCount;
            return dataList;
        }
        #endregion GetConsumeTypeData 获取账目类型数据



        #region AddConsumeType 添加账目类型

        /// <summary>
        /// 添加账目类型
        /// </summary>
        /// <param name="model">实体</param>
        /// <param name="errMsg">错误说明</param>
        /// <returns>添加成功返回</returns>
        public bool AddConsumeType(TConsumeType model, out string errMsg)
        {

            CommonSearch.Clear();
            // No OperatorId condition is added here; DACommon.SearchHandle adds the
            // operator/IsPublic group for TConsumeType when it is applied.
            CommonSearch.And("TypeName").Equal(model.TypeName);
            var isExist=DA.IsExist<TConsumeType>(CommonSearch);
            if (isExist)
            {
                errMsg = "该名称已存在!";
                return false;
            }

            errMsg = string.Empty;

            // Id, OperatorId and both timestamps are set here, overwriting whatever the caller
            // supplied.
            model.Id = GetGuid();
            model.OperatorId = LoginInfo.OperatorId;
            model.AddTime = GetNowTime();
            model.LastTime = GetNowTime();
            DA.Add(model);
            return true;
        }

        #endregion AddConsumeType 添加账目类型



        #region UpdateConsumeType 修改账目类型

        /// <summary>
        /// 修改账目类型
        /// </summary>
        /// <param name="model">实体</param>
        /// <param name="errMsg">错误说明</param>
        /// <returns>更新成功返回 真</returns>
        public bool UpdateConsumeType(TConsumeType model, out string errMsg)
        {
            CommonSearch.Clear();
            // Excluding the row's own Id lets a type be saved under its unchanged name.
            CommonSearch.And("TypeName").Equal(model.TypeName)
            .And("Id").EqualNot(model.Id);

            var isExist = DA.IsExist<TConsumeType>(CommonSearch);
            if (isExist)
            {
                errMsg = "该名称已被其它用户占用!";
                return false;
            }

            // Success leaves errMsg null here, whereas AddConsumeType uses string.Empty.
            errMsg = null;
            model.LastTime = GetNowTime();
            // OperatorId and AddTime are not in the column list, so they stay as stored.
            DA.Update(model,"LastTime", 
                "TypeName","TypeNamePY","Category",
                "Remark","IsPublic");
            return true;
        }

        #endregion UpdateConsumeType 修改账目类型



        #region DeleteConsumeType 删除类型

        /// <summary>
        /// 删除类型
        /// </summary>
        /// <param name="selModel"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteConsumeType(VConsumeType selModel, out string errMsg)
        {
            // Any TConsume whose ConsumeTypeId equals the type's Id blocks the delete.
            var isExist = DA.IsExist<TConsume>("ConsumeTypeId", selModel.Id);
            if (isExist)
            {
                errMsg = "当前类型已经使用不能删除!";
                return false;
            }

            errMsg = string.Empty;
            DA.Delete<TConsumeType>(selModel.Id);
            return true;
        }
        #endregion DeleteConsumeType 删除类型
    }
}
