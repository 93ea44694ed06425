/*
 * Builds DataGridView columns at run time from Sys_GridColumn rows stored for each form.
 * InitGridView, an extension on IFormContainer, loads all rows for the form's ContainerName
 * through one shared GridViewBLL. If no grids are passed, it finds them by name. It then clears
 * each grid and passes it the rows whose DgvName matches. InitGridColumn turns each visible row
 * into a column, applies its alignment, size, format and read-only flag, and adds the columns in
 * the ColumnIndex order the query returns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelvaZa.Utils.Helpers;
using SelvaZa.Utils;
using SelvaZa.DBModel;
using SelvaZa.Win.Controls;

using System.Linq;
using SelvaZa.DbCore;
using System.ComponentModel;
using SelvaZa.Win.DB;

namespace SelvaZa.Win.ExtendGridView
{
    /// <summary>
    /// 操作DataGridView
    /// </summary>
    internal static class FormGridViewEx
    {
        /// <summary>
        /// Created once in the static constructor and shared by every call. Only its GetColumnInfo
        /// is used here, so its SearchForm plays no part.
        /// </summary>
        private static readonly GridViewBLL DBConfig;

        static FormGridViewEx() {
            DBConfig = new GridViewBLL();
        }

        #region 窗体扩展类

        private static DataGridViewTextBoxColumn CreateTextBox(string text, string pName)
        {
            return new DataGridViewTextBoxColumn() {
                HeaderText = text,
                DataPropertyName = pName,
            };
        }
        private static DataGridViewColumn CreateCheckBox(string text, string pName)
        {
            return new DataGridViewCheckBoxColumn() {
                HeaderText = text,
                DataPropertyName = pName
            };
        }
        //初始化grid
        private static void InitGridColumn(DataGridView dgv, List<Sys_GridColumn> cols)
        {
            // ReadOnly is only ever switched off here: one editable column is enough, and a grid
            // that is already editable stays that way.
            if (cols.Exists(s => !s.IsReadOnly)) dgv.ReadOnly = false;

            // The count includes hidden rows. A single column fills the grid; otherwise any fixed
            // width turns grid-level autosize off so the width holds, and with no widths the grid
            // keeps its own mode.
            if (cols.Count == 1) dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            else if (cols.Exists(s => s.ColumnWidth > 0)) dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            foreach (var item in cols)
            {
                if (!item.IsVisible || !StringHelper.StringEquals(item.DgvName, dgv.Name)) continue;
                DataGridViewColumn dgvCol;
                DgvColumnType colType;
                EnumHelper.StringToEnum(item.ColumnType, out colType);
                // Only CheckBox produces a check box column; any other value produces a text box
                // column.
                switch (colType)
                {
                    case DgvColumnType.CheckBox:
                        dgvCol = CreateCheckBox(item.ColumnTitle, item.ColumnName);
                        break;
                    default:
                        dgvCol = CreateTextBox(item.ColumnTitle, item.ColumnName);
                        break;
                }

                DataGridViewContentAlignment alignType;
                // NotSet, or a value that does not parse, leaves the column's default in place.
                if (EnumHelper.StringToEnum(item.Alignment, out alignType) && alignType != DataGridViewContentAlignment.NotSet)
                    dgvCol.DefaultCellStyle.Alignment = alignType;
                DataGridViewAutoSizeColumnMode autoSize;
                if (EnumHelper.StringToEnum(item.AutoSizeMode, out autoSize) && autoSize != DataGridViewAutoSizeColumnMode.NotSet)
                    dgvCol.AutoSizeMode = autoSize;
                if (item.ColumnWidth > 0) dgvCol.Width = item.ColumnWidth;
                if (!StringHelper.IsEmpty(item.FormatStr)) dgvCol.DefaultCellStyle.Format = item.FormatStr;
                dgvCol.Name = item.ColumnName;
                dgvCol.ReadOnly = item.IsReadOnly;
                dgv.Columns.Add(dgvCol);
            }
        }
        /// <summary>
        /// 初始化窗体所有的Grid列
        /// 根据窗体ID来自动加载列
        /// 如果有Grid列在配置表中不存在
        /// 或未启用，那么表格将没有那一行
        /// </summary>
        /// <param name="form"></param>
        /// <param name="dgvs">多个Grid的列表,如果为空会取所有grid</param>
        /// <returns></returns>
        public static void InitGridView(this IFormContainer form, params DataGridView[] dgvs)
        {
            string formId = form.ContainerName;

            List<Sys_GridColumn> cols = DBConfig.GetColumnInfo(formId);
            if (cols == null || cols.Count == 0) return;
            //自动取Grid
            if (dgvs == null || dgvs.Length == 0)
            {
                // With no grids given, there is one slot per distinct configured DgvName, so rows
                // for dgvA and dgvB give two slots. Find searches nested containers and takes the
                // first match; a name with no control, or with a control that is not a
                // DataGridView, leaves its slot null.
                string[] dgvNameList = cols.DistinctBy(s => s.DgvName).Select(s => s.DgvName).ToArray();
                dgvs = new DataGridView[dgvNameList.Length];
                for (int i = 0; i < dgvNameList.Length; i++)
                {
                    Control[] ctrs = form.Controls.Find(dgvNameList[i], true);
                    if (ctrs != null && ctrs.Length > 0)
                    {
                        DataGridView dgvTemp = ctrs[0] as DataGridView;
                        if (dgvTemp != null) dgvs[i] = dgvTemp;
                    }
                }
            }
            foreach (var dgv in dgvs)
            {
                if (dgv == null) continue;
                // Clearing first lets the call repeat without doubling columns. A grid passed in
                // with no matching rows ends up with no columns.
                dgv.Columns.Clear();
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//设置默认文本样式
                var sql = cols.FindAll(s => s.DgvName == dgv.Name);
                InitGridColumn(dgv, sql);
            }
        }


        #endregion
    }
}
