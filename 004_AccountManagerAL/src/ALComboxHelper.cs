/*
 * Fills small two-column DataTables for combo boxes from TDictionary rows. Each method clears the
 * shared CommonSearch, filters on one DictKey value, and copies DictValue and DictValuePrompt into
 * an Id column and a name column.
 */
using AccountManager.Runtime;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// Combox下拉框数据访问层
    /// </summary>
    public class ALComboxHelper : ALBase
    {
        /// <summary>
        /// 获取收支类型数据 
        /// </summary>
        /// <returns>返回DataSource</returns>
        public System.Data.DataTable GetBalanceTypeData()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("BalanceTypeName");

            // CommonSearch is shared by every method of this object, so it is cleared before each
            // query to drop conditions left by an earlier call.
            CommonSearch.Clear();
            CommonSearch.Add("DictKey").Equal((int)EnDictKeyType.ShouZhiLeiBie);

            var dataList = DA.GetList<TDictionary>(CommonSearch);

            // Row 0 "全部" is added ahead of the dictionary rows; ALZongHeYeWuMingXi.GetConsumeData
            // skips the balance-type filter when BalanceType is 0.
            dt.Rows.Add(0, "全部");

            foreach (var item in dataList)
            {
                dt.Rows.Add(item.DictValue, item.DictValuePrompt);
            }

            return dt;
        }

        /// <summary>
        /// 获取账目类型分类 Id与 类型
        /// </summary>
        /// <returns>表的结构</returns>
        public System.Data.DataTable GetConsumeTypeCategory()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("CategoryName");

            CommonSearch.Clear();
            CommonSearch.Add("DictKey").Equal((int)EnDictKeyType.ZhangMuLeiBie);

            var dataList = DA.GetList<TDictionary>(CommonSearch);
            foreach (var item in dataList)
            {
                dt.Rows.Add(item.DictValue, item.DictValuePrompt);
            }

            return dt;
        }
    }
}
