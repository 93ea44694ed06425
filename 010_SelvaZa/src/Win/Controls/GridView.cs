/*
 * Extends DataGridView with columns built only in code, an optional 1-based row number, a header
 * style switch, one event for both selection change and cell click, and helpers that read the
 * selected row's bound object. When the number goes in a column, OnDataBindingComplete inserts
 * that column and OnCellFormatting fills it. When the number goes in the row header,
 * OnRowPostPaint draws it. GetSelectedClassData builds on GetSelectedItemData and maps DataRowView
 * rows onto an entity through ReflectionHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelvaZa.Utils.Helpers;

namespace SelvaZa.Win.Controls
{
    /// <summary>
    /// 表格：列只由代码或设计器建立（不自动生成），可在行头显示行号，可取选中行的数据
    /// </summary>
    public class GridView : DataGridView
    {
        public GridView()
        {
            // Without this, a bound data source would add a column for each of its properties next
            // to the configured columns.
            AutoGenerateColumns = false;
            // 数据只经数据源或编辑窗口增加，没有新增行；有新增行时 Mono 在自动列宽下加列会越界
            AllowUserToAddRows = false;
        }

        #region 行号

        /// <summary>
        /// 行号的显示位置
        /// </summary>
        public enum RowNoStyle
        {
            /// <summary>
            /// 行头
            /// </summary>
            RowHeader = 0,
            /// <summary>
            /// 表格第一列（“序号”列，绑定数据后加入）
            /// </summary>
            CustomColumn = 1,
        }

        /// <summary>
        /// “序号”列的列名
        /// </summary>
        public const string RowNoColumnName = "col_RowNo";

        /// <summary>
        /// 是否显示行号（从 1 开始）
        /// </summary>
        public bool DisplayRowNo { get; set; } = true;

        /// <summary>
        /// 行号显示在行头还是“序号”列
        /// </summary>
        public RowNoStyle DisplayRowNoStyle { get; set; } = RowNoStyle.RowHeader;

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // 列可能由配置重建（FormGridViewEx 先清空列），所以每次绑定后补上“序号”列
            if (DisplayRowNo && DisplayRowNoStyle == RowNoStyle.CustomColumn && !Columns.Contains(RowNoColumnName))
            {
                // The column is inserted at index 0, so it comes first. It has no
                // DataPropertyName, so it carries no data, and its text comes only from
                // OnCellFormatting.
                Columns.Insert(0, new DataGridViewTextBoxColumn
                {
                    Name = RowNoColumnName,
                    HeaderText = "序号",
                    ReadOnly = true,
                    Width = 50,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            }
            base.OnDataBindingComplete(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Negative indexes are header cells and are skipped. The number comes from the row
            // index, not from the data, so the row at index 0 shows "1" and the row at index 9
            // shows "10", even after sorting.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Name == RowNoColumnName)
            {
                e.Value = (e.RowIndex + 1).ToString();
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            // The number is drawn after the base paint so it lies on top of the header cell;
            // nothing is drawn while the header column is hidden, because the rectangle would then
            // cover the first data cell.
            if (!DisplayRowNo || DisplayRowNoStyle != RowNoStyle.RowHeader || !RowHeadersVisible) return;
            Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), RowHeadersDefaultCellStyle.Font ?? Font,
                rect, RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        #endregion

        #region 样式

        private bool _UseControlStyle;

        /// <summary>
        /// 是否使用本控件统一的列头样式（不用系统的视觉样式；列头居中、浅灰底）
        /// </summary>
        public bool UseControlStyle
        {
            get { return _UseControlStyle; }
            set
            {
                _UseControlStyle = value;
                // The header back color and alignment only take effect with visual styles off;
                // setting the property to false turns visual styles back on but leaves the colors
                // set earlier.
                EnableHeadersVisualStyles = !value;
                if (value)
                {
                    ColumnHeadersDefaultCellStyle.BackColor = SystemColors.ControlLight;
                    ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 选中行改变或单击单元格时发生（选中改变时参数为当前单元格，没有时为 -1, -1）
        /// </summary>
        public event DataGridViewCellEventHandler SelectionChangedAndCellClick;

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            DataGridViewCell cell = CurrentCell;
            // CurrentCell may be null, for example when the grid has no rows, so the event then
            // reports column -1 and row -1.
            SelectionChangedAndCellClick?.Invoke(this, new DataGridViewCellEventArgs(cell?.ColumnIndex ?? -1, cell?.RowIndex ?? -1));
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            // A click that also changes the selection raises the event twice, once from
            // OnSelectionChanged and once here.
            SelectionChangedAndCellClick?.Invoke(this, e);
        }

        #endregion

        #region 列与数据

        /// <summary>
        /// 建立一列（未加入表格），列名与绑定字段同为 field
        /// </summary>
        public DataGridViewColumn CreateColumn(DgvColumnType columnType, string caption, string field)
        {
            DataGridViewColumn col;
            switch (columnType)
            {
                case DgvColumnType.CheckBox:
                    col = new DataGridViewCheckBoxColumn();
                    break;
                default:
                    col = new DataGridViewTextBoxColumn();
                    break;
            }
            col.HeaderText = caption;
            col.DataPropertyName = field;
            // Name equals the field, so a column can be looked up by the same string it is bound
            // to.
            col.Name = field;
            return col;
        }

        /// <summary>
        /// 选中行（没有整行选中时为当前行）绑定的数据：列表中的对象，或 DataTable 的 DataRowView；没有时为 null
        /// </summary>
        public object GetSelectedItemData()
        {
            // When no row is selected as a whole, as with cell selection, the current cell's row
            // is used; with neither, the result is null.
            DataGridViewRow row = SelectedRows.Count > 0 ? SelectedRows[0] : CurrentRow;
            return row?.DataBoundItem;
        }

        /// <summary>
        /// 选中行的数据转成实体：绑定的就是 T 时直接返回，是 DataRowView 时按列名给同名属性赋值；没有选中时为 null
        /// </summary>
        public T GetSelectedClassData<T>() where T : class, new()
        {
            object item = GetSelectedItemData();
            // item as T also returns null for a null item, so both cases share one return.
            if (item == null || item is T) return item as T;
            DataRowView drv = item as DataRowView;
            if (drv == null) return null;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // Every column of the underlying table is copied, including columns the grid does not
            // show; matching names to properties is left to ReflectionHelper.SetPropertyValue.
            foreach (DataColumn col in drv.Row.Table.Columns) dict[col.ColumnName] = drv.Row[col];
            T m = new T();
            ReflectionHelper.SetPropertyValue(m, dict);
            return m;
        }

        #endregion
    }
}
