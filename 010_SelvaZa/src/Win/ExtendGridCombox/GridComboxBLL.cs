/*
 * Reads the enabled grid-combo configuration for one form in two steps. First it loads the main
 * rows that match the form name and have IsUse set. Then, for each main row, it loads the column
 * rows whose MainId matches, ordered by ColumnIndex. Both lists are returned together in one
 * RetGridCombox inside an ApiResult.
 */
using System.Collections.Generic;
using SelvaZa.DBModel;
using SelvaZa.Utils;
using SelvaZa.Win.DB;

namespace SelvaZa.Win.ExtendGridCombox
{
    /// <summary>
    /// ComboxGrid 配置的数据库操作（Sys_GridCombox 与 Sys_GridCombox_Column）
    /// </summary>
    public class GridComboxBLL : BLLBase
    {
        /// <summary>
        /// 读取窗体中启用的 ComboxGrid 配置与它们的列（列按 ColumnIndex 排序）；窗体没有启用的配置时返回失败
        /// </summary>
        /// <param name="formName">窗体名</param>
        public ApiResult<RetGridCombox> GetConfig(string formName)
        {
            var qc = DB.CreateQuery<Sys_GridCombox>();
            qc.WhereAnd(s => s.FormName == formName && s.IsUse);
            List<Sys_GridCombox> mainConfig = DB.Query(qc).ToList(true);
            // With no main rows, the column queries are skipped and the error result carries null
            // data, so callers must check the result before reading MainConfig.
            if (mainConfig.Count == 0) return ApiResult.RetErr<RetGridCombox>(null, "窗体 " + formName + " 没有 ComboxGrid 配置");

            List<Sys_GridCombox_Column> columnConfig = new List<Sys_GridCombox_Column>();
            foreach (var m in mainConfig)
            {
                // The Id is copied into a local so the query expression compares MainId against a
                // plain string value.
                string mainId = m.Id;
                var qcCol = DB.CreateQuery<Sys_GridCombox_Column>();
                qcCol.WhereAnd(s => s.MainId == mainId);
                qcCol.OrderBy(s => s.ColumnIndex);
                // Columns of every main row go into one flat list in main-row order, so the
                // ColumnIndex order holds only within each main row's block. For example, main A
                // gives 0,1 and main B gives 0,1 again. Callers must group by MainId.
                columnConfig.AddRange(DB.Query(qcCol).ToList(true));
            }
            return ApiResult.RetOK(new RetGridCombox { MainConfig = mainConfig, ColumnConfig = columnConfig }, "读取成功");
        }
    }

    /// <summary>
    /// 窗体的 ComboxGrid 配置
    /// </summary>
    public class RetGridCombox
    {
        /// <summary>
        /// 主配置（每个文本框一行）
        /// </summary>
        public List<Sys_GridCombox> MainConfig { get; set; }

        /// <summary>
        /// 列配置
        /// </summary>
        public List<Sys_GridCombox_Column> ColumnConfig { get; set; }
    }
}
