/*
 * Reads and writes Sys_GridColumn configuration rows through the DB object of BLLBase.
 * GetColumnInfo serves grid building, and GetData serves the paged list of the maintenance form.
 * Add and Edit run VerifyModel before touching the database and return its result. The caller sets
 * SearchForm, and it narrows only GetData.
 */
using System.Collections.Generic;
using System.Linq;
using SelvaZa.DbCore.Cores;
using SelvaZa.DBModel;
using SelvaZa.Utils;
using SelvaZa.Utils.Helpers;
using SelvaZa.DbCore;
using SelvaZa.Win.DB;
using SelvaZa.Win.Controls;
using System.Windows.Forms;

using System.Data;
using DataTable = System.Data.DataTable;

namespace SelvaZa.Win.ExtendGridView
{
    /// <summary>
    /// Grig列配置的数据库操作
    /// </summary>
    internal class GridViewBLL : BLLBase
    {
        /// <summary>
        /// When empty, GetData lists the rows of all forms.
        /// </summary>
        public string SearchForm { get; internal set; }

        /// <summary>
        /// 获取指定窗体的信息
        /// </summary>
        /// <returns></returns>
        public List<Sys_GridColumn> GetColumnInfo(string formName)
        {
            var qc = DB.CreateQuery<Sys_GridColumn>();
            qc.WhereAnd(s => s.FormName == formName);
            qc.OrderBy(s => s.ColumnIndex);

            // Rows come sorted by ColumnIndex, which sets the order in which columns are added to
            // a grid.
            return DB.Query(qc).ToList(true);
        }
        //获取指定窗体中在指定Grid的列
        public List<Sys_GridColumn> GetColumnInfo(string formName,string dgvName)
        {
            var qc = DB.CreateQuery<Sys_GridColumn>();
            qc.WhereAnd(s => s.FormName == formName && s.DgvName == dgvName);
            qc.OrderBy(s => s.ColumnIndex);

            return DB.Query(qc).ToList(true);
        }
        //获取数据源
        public DataTable GetData(int pageNo, int pageSize, string searchVal, out int rowCount)
        {
            var qc = DB.CreateQuery<Sys_GridColumn>();
            qc.PageNo = pageNo;
            qc.PageSize = pageSize;
            if (!SearchForm.IsEmpty())
                qc.WhereAnd(s => s.FormName == SearchForm);
            // Search text matches anywhere in the form name, grid name, column name or title, so
            // "Code" finds a column named "ItemCode". It is combined by AND with the SearchForm
            // filter.
            if (!searchVal.IsEmpty())
                qc.WhereAnd(s => s.WEx_Like(s.FormName, '%' + searchVal + '%') || 
                                 s.WEx_Like(s.DgvName, '%' + searchVal + '%') || 
                                 s.WEx_Like(s.ColumnName, '%' + searchVal + '%') || 
                                 s.WEx_Like(s.ColumnTitle, '%' + searchVal + '%'));
            // Sorted by form, then grid, then column index, so the columns of one grid are listed
            // together.
            qc.OrderBy(s=>s.FormName).OrderBy(s=>s.DgvName).OrderBy(s=>s.ColumnIndex);
            DataTable dt = DB.Query(qc,ADJoinSql).ToDataTable();
            // The total is taken from the query object after the paged query has run.
            rowCount = qc.Total;
            return dt;
        }

        #region 编辑实体
        /// <summary>
        /// 验证数据是否正确，合法
        /// </summary>
        protected ApiResult<string> VerifyModel(Sys_GridColumn model,bool isAdd)
        {
            // Checks run in order, and the first failure is returned with its field name. A
            // ColumnIndex of 0 passes this check; only negative values fail.
            if (model.FormName.IsEmpty()) return ApiResult.RetErr("FormName", "窗体名称不能为空");
            if (model.DgvName.IsEmpty()) return ApiResult.RetErr("DgvName", "Grid名称不能为空");
            if (model.ColumnName.IsEmpty()) return ApiResult.RetErr("ColumnName", "列名不能为空");
            if (model.ColumnTitle.IsEmpty()) return ApiResult.RetErr("ColumnTitle", "列标题不能为空");
            if (model.ColumnIndex < 0) return ApiResult.RetErr("ColumnIndex", "列索引必须大于0");
            if (model.ColumnType.IsEmpty()) return ApiResult.RetErr("ColumnType", "列类型不能为空");
            // A column offered for advanced search must have a data type.
            if (model.IsAdSearch && model.DataType.IsEmpty()) return ApiResult.RetErr("DataType", "搜索列可用时,必选选择数据类型");
            // Excluding the model's own Id lets an edit keep its current name. The same ColumnName
            // can still appear in another grid or form.
            if (DB.QueryExist<Sys_GridColumn>(s => s.FormName == model.FormName && s.DgvName == model.DgvName && s.ColumnName == model.ColumnName && s.Id != model.Id))
                return ApiResult.RetErr("ColumnIndex", "列名重复");

            return ApiResult.RetOK<string>("", "保存成功");
        }
        public virtual ApiResult<string> Add(Sys_GridColumn model)
        {
            var vr = VerifyModel(model,true);
            // Nothing is written when verification fails. On success, the returned message is the
            // one built by VerifyModel, not one produced by the insert.
            if (vr) DB.Insert(model);
            return vr;
            
        }
        public virtual ApiResult<string> Edit(Sys_GridColumn model)
        {
            var vr = VerifyModel(model, false);
            if (vr) DB.Update(model);
            return vr;
        }

        public ApiResult Del(Sys_GridColumn model)
        {
            // The row is matched by its Id, so another column with the same index stays; success
            // needs exactly one deleted row.
            if (DB.Delete<Sys_GridColumn>(s => s.Id == model.Id).RowCount == 1)
                return ApiResult.RetOK("删除成功");
            // Any other count, such as 0 when the row is already gone, is reported as a failure.
            return ApiResult.RetErr("删除失败");
        }

        #endregion
    }
}
