/*
 * Runs filtered lookups for searchable drop-down lists and returns the rows as DataTables. It
 * finds accounts by name or pinyin, and consume types by name, pinyin and an optional category,
 * each ordered by most used and then most recent.
 */
using System.Data;
using AccountManager.Runtime;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// ComboxList数据表控件
    /// </summary>
    public class ALComboxListHelper : ALBase
    {
        #region 获取账户数据 GetAccountData

        /// <summary>
        /// 获取账户数据 
        /// </summary>
        /// <param name="searchValue">过滤列包含该值</param>
        /// <returns>返回Table</returns>
        public DataTable GetAccountData(string searchValue)
        {
            CommonSearch.Clear();
            // A row matches when either ActName or ActNamePY matches searchValue; LikeFull is used
            // on both columns.
            CommonSearch.Add("ActName").LikeFull(searchValue)
                .Or("ActNamePY").LikeFull(searchValue);
            CommonSearch.OrderByDesc("UseCount")
                .OrderByDesc("LastTime");

            var table = DA.GetDataTable<TAccount>(CommonSearch);
            return table;
        }
        #endregion 获取账户数据 GetAccountData


        #region 获取账目类型 GetConsumeType

        /// <summary>
        /// 获取账目类型
        /// </summary>
        /// <param name="searchValue">查询值</param>
        /// <param name="typeCategory">类型分类</param>
        /// <returns>查询数据表</returns>
        public System.Data.DataTable GetConsumeType(string searchValue,
            EnConsumeTypeCategory typeCategory)
        {
            CommonSearch.Clear();
            // TypeName uses LikeFull while TypeNamePY uses LikeRight, so the two columns are
            // matched differently.
            CommonSearch.Add("TypeName").LikeFull(searchValue)
                .Or("TypeNamePY").LikeRight(searchValue);

            // EnConsumeTypeCategory.None leaves the category unrestricted. Any other value, say
            // category X, limits rows to Category in (X, GongGong).
            if (typeCategory != EnConsumeTypeCategory.None)
            {
                CommonSearch.AddGroup();

                // Types marked GongGong are included for every specific category.
                CommonSearch.And("Category").In((int)typeCategory, (int)EnConsumeTypeCategory.GongGong);
            }

            // Rows are ordered with the most used first, and ties go to the latest LastTime.
            CommonSearch.OrderByDesc("UseCount")
                .OrderByDesc("LastTime");

            var table = DA.GetDataTable<VConsumeType>(CommonSearch);

            return table;
        }
        #endregion 获取账目类型 GetConsumeType
    }
}
