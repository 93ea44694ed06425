using System;
using System.Collections.Generic;
using System.Data;
using SelvaZa.DBModel;
using SelvaZa.Win.ExtendGridView;

namespace SelvaZa.Win.DB
{
    /// <summary>
    /// 高级搜索的数据库操作
    /// </summary>
    internal class ADSearchBLL : BLLBase
    {
        /// <summary>
        /// 窗体中指定表格可作为查询条件（IsAdSearch）的列，按 ColumnIndex 排序
        /// </summary>
        public List<Sys_GridColumn> GetSearchColumns(string formName, string dgvName)
        {
            return new GridViewBLL().GetColumnInfo(formName, dgvName).FindAll(s => s.IsAdSearch);
        }

        /// <summary>
        /// 按条件文本查询实体对应的表
        /// </summary>
        /// <param name="modelType">实体类型（表）</param>
        /// <param name="joinSql">跟在本表之后的关联语句</param>
        /// <param name="whereSql">条件文本（值为参数）</param>
        /// <param name="ps">参数</param>
        public DataTable Search(Type modelType, string joinSql, string whereSql, Dictionary<string, object> ps)
        {
            return DB.QueryTable(modelType, joinSql, whereSql, ps);
        }
    }
}
