/*
 * One component per form shares a single, lazily created DataGridView among all registered
 * TextBoxes. SetColumns stores a column layout per box, and SetIsUse hooks Enter and KeyDown so
 * the component knows which box was used last. A box needs both calls before the grid can appear
 * for it. Assigning GridViewDataSource picks the asking box, and ShowGridView then rebuilds the
 * columns, parents the grid to the form, places it below the box and sizes it. Picking a row by
 * Enter or double-click runs SelectedRow, which hides the grid and writes the chosen values into
 * the box. _ShowTextBox ties the visible grid to one box, and HideGridView clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SelvaZa.Framework.WinCommon.Components
{
    /// <summary>
    /// 输入框的下拉表格组件：一个窗体持有一个，所有注册的输入框共用一个下拉表格。
    /// SetColumns、SetIsUse 注册输入框；给 GridViewDataSource 赋值时，在提出查询的输入框（得到焦点的那个）下方显示表格。
    /// 回车或双击选中一行：IsReturnText 列的值写入输入框的 Text，IsReturnTag 列的值写入其 Tag；Esc 关闭表格。
    /// </summary>
    public class ComboxList : Component
    {
        #region 字段

        /// <summary>
        /// 最多显示的行数，行数更多时显示滚动条
        /// </summary>
        private const int _MaxRowCount = 10;
        /// <summary>
        /// 每个输入框的列配置
        /// </summary>
        private readonly Dictionary<TextBox, ComBoxListColumn[]> _ColumnDict = new Dictionary<TextBox, ComBoxListColumn[]>();
        /// <summary>
        /// 启用下拉表格的输入框
        /// </summary>
        private readonly List<TextBox> _UseList = new List<TextBox>();
        /// <summary>
        /// 最近得到焦点或按键的输入框
        /// </summary>
        private TextBox _ActiveTextBox;
        /// <summary>
        /// 下拉表格当前服务的输入框
        /// </summary>
        private TextBox _ShowTextBox;
        /// <summary>
        /// Created on the first show and reused for every box; null before that and after Dispose.
        /// </summary>
        private DataGridView _GridView;
        private DataTable _GridViewDataSource;

        #endregion

        #region 注册输入框

        /// <summary>
        /// 设置输入框的下拉表格列
        /// </summary>
        /// <param name="tb">输入框</param>
        /// <param name="columns">列配置</param>
        public void SetColumns(TextBox tb, ComBoxListColumn[] columns)
        {
            // Assigning again replaces the layout; the change takes effect the next time the grid
            // is shown for that box.
            _ColumnDict[tb] = columns;
        }

        /// <summary>
        /// 设置输入框是否使用下拉表格
        /// </summary>
        /// <param name="tb">输入框</param>
        /// <param name="isUse">是否使用</param>
        public void SetIsUse(TextBox tb, bool isUse)
        {
            //先移除，重复注册不会重复事件
            tb.Enter -= TextBox_Enter;
            tb.KeyDown -= TextBox_KeyDown;
            // Removing before the possible re-add keeps each box in _UseList at most once.
            _UseList.Remove(tb);
            if (isUse)
            {
                _UseList.Add(tb);
                tb.Enter += TextBox_Enter;
                tb.KeyDown += TextBox_KeyDown;
            }
            else if (_ShowTextBox == tb)
            {
                // Disabling the box the grid currently serves hides the grid without moving focus.
                HideGridView(false);
            }
        }

        #endregion

        #region 数据源

        /// <summary>
        /// 下拉表格的数据；赋值后在提出查询的输入框下方显示，没有数据时不显示
        /// </summary>
        public DataTable GridViewDataSource
        {
            get { return _GridViewDataSource; }
            set
            {
                _GridViewDataSource = value;
                // Every assignment has a side effect: a table with rows shows the grid, a null or
                // empty table hides it, and nothing happens when no registered box can be found.
                ShowGridView(GetAskTextBox());
            }
        }

        /// <summary>
        /// 提出查询的输入框：得到焦点的注册输入框，否则最近得到焦点或按键的那个
        /// </summary>
        private TextBox GetAskTextBox()
        {
            foreach (TextBox tb in _UseList)
            {
                // A focused registered box wins; with several boxes, the first one in registration
                // order is checked first.
                if (tb.Focused) return tb;
            }
            // Otherwise the last box entered or typed in is used, but only while it is still
            // registered.
            return _UseList.Contains(_ActiveTextBox) ? _ActiveTextBox : null;
        }

        #endregion

        #region 输入框事件

        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Recorded even when the grid is hidden, so a later data assignment can find this box
            // if focus has moved elsewhere, such as to a button.
            _ActiveTextBox = (TextBox)sender;
            //进入另一个输入框时，关闭为其他输入框打开的表格
            if (_ShowTextBox != null && _ShowTextBox != sender) HideGridView(false);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            _ActiveTextBox = (TextBox)sender;
            // The short-circuit means _GridView is read only after the grid has been shown for
            // this box, which requires it to have been created.
            if (_ShowTextBox != sender || !_GridView.Visible) return;
            if (e.KeyCode == Keys.Escape)
            {
                HideGridView(false);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                //下键进入表格，选中第一行
                _GridView.Focus();
                // DataGridView refuses a hidden cell as CurrentCell, so the first visible column
                // is used.
                _GridView.CurrentCell = _GridView.Rows[0].Cells[GetFirstVisibleColumn()];
                _GridView.Rows[0].Selected = true;
                e.Handled = true;
            }
        }

        #endregion

        #region 下拉表格

        /// <summary>
        /// 创建下拉表格
        /// </summary>
        private void InitGridView()
        {
            // Repeat calls do nothing; with AutoGenerateColumns off, only the configured columns
            // appear.
            if (_GridView != null) return;
            _GridView = new DataGridView();
            _GridView.Visible = false;
            _GridView.AutoGenerateColumns = false;
            _GridView.AllowUserToAddRows = false;
            _GridView.AllowUserToDeleteRows = false;
            _GridView.AllowUserToResizeRows = false;
            _GridView.ReadOnly = true;
            _GridView.MultiSelect = false;
            _GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _GridView.RowHeadersVisible = false;
            _GridView.BorderStyle = BorderStyle.FixedSingle;
            _GridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // A double-click on a column header gives RowIndex -1 and is ignored.
            _GridView.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0) SelectedRow(e.RowIndex);
            };
            _GridView.KeyDown += delegate (object s, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return && _GridView.CurrentRow != null)
                {
                    e.Handled = true;
                    SelectedRow(_GridView.CurrentRow.Index);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    // Escape inside the grid returns focus to the box, unlike Escape in the box
                    // itself.
                    HideGridView(true);
                }
            };
        }

        /// <summary>
        /// 在输入框下方显示表格
        /// </summary>
        /// <param name="tb">提出查询的输入框</param>
        private void ShowGridView(TextBox tb)
        {
            // A registered box with no column layout never shows the grid.
            if (tb == null || !_ColumnDict.ContainsKey(tb)) return;
            //没有数据不显示
            if (_GridViewDataSource == null || _GridViewDataSource.Rows.Count == 0)
            {
                HideGridView(false);
                return;
            }
            // The grid is hosted on the form, and the position loop below walks parents until it
            // reaches this form.
            Form frm = tb.FindForm();
            if (frm == null) return;
            InitGridView();

            // Unbinding first lets the columns be rebuilt for this box's layout before the data is
            // bound again.
            _GridView.DataSource = null;
            _GridView.Columns.Clear();
            foreach (ComBoxListColumn col in _ColumnDict[tb])
            {
                DataGridViewTextBoxColumn gridCol = new DataGridViewTextBoxColumn();
                gridCol.Name = col.FieldName;
                gridCol.DataPropertyName = col.FieldName;
                gridCol.HeaderText = col.FieldCaption;
                gridCol.Visible = col.IsVisible;
                gridCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                _GridView.Columns.Add(gridCol);
            }
            // Setting Parent also moves the grid to another form if a box there asks.
            _GridView.Parent = frm;
            _GridView.DataSource = _GridViewDataSource;
            _ShowTextBox = tb;

            //表格位置：输入框下方（相对窗体）
            int left = 0, top = tb.Height;
            // Adds the offsets of the box and each container up to the form; e.g. a box at (10,5)
            // with height 20 inside a panel at (100,40) puts the grid at left 110, top 65.
            for (Control c = tb; c != frm; c = c.Parent)
            {
                left += c.Left;
                top += c.Top;
            }
            _GridView.Left = left;
            _GridView.Top = top;
            _GridView.Visible = true;
            _GridView.BringToFront();
            // Columns are fitted to their content first, so the width sum below uses the final
            // widths.
            _GridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            //表格大小：显示列的宽度之和，最多 _MaxRowCount 行
            int width = 2;
            // Hidden columns add no width; lastCol ends as the last visible column and receives
            // any extra width.
            DataGridViewColumn lastCol = null;
            foreach (DataGridViewColumn gridCol in _GridView.Columns)
            {
                if (!gridCol.Visible) continue;
                width += gridCol.Width;
                lastCol = gridCol;
            }
            int rowCount = Math.Min(_GridView.Rows.Count, _MaxRowCount);
            // Beyond 10 rows a vertical scrollbar appears, so its width is added to keep the
            // columns uncovered.
            if (_GridView.Rows.Count > _MaxRowCount) width += SystemInformation.VerticalScrollBarWidth;
            //比输入框窄时，最后一个显示列补足宽度
            if (width < tb.Width && lastCol != null)
            {
                // Example: visible columns sum to 150 and the box is 200 wide, so the last visible
                // column grows by 50 and the grid is 200 wide.
                lastCol.Width += tb.Width - width;
                width = tb.Width;
            }
            _GridView.Width = width;
            // Rows[0] exists because the table had rows; e.g. 25 rows show 10 rows high, with the
            // rest scrolled.
            _GridView.Height = _GridView.ColumnHeadersHeight + _GridView.Rows[0].Height * rowCount + 2;
            // No row starts selected; the Down key in the box selects the first one.
            _GridView.ClearSelection();
        }

        /// <summary>
        /// 第一个显示列的序号
        /// </summary>
        private int GetFirstVisibleColumn()
        {
            foreach (DataGridViewColumn gridCol in _GridView.Columns)
            {
                if (gridCol.Visible) return gridCol.Index;
            }
            // Returns 0 when every column is hidden.
            return 0;
        }

        /// <summary>
        /// 选中一行：返回值写入输入框
        /// </summary>
        /// <param name="rowIndex">行序号</param>
        private void SelectedRow(int rowIndex)
        {
            // Captured first because HideGridView sets _ShowTextBox to null.
            TextBox tb = _ShowTextBox;
            DataRowView row = _GridView.Rows[rowIndex].DataBoundItem as DataRowView;
            // Hiding first also returns focus to the box before its Text and Tag are written.
            HideGridView(true);
            if (row == null) return;
            foreach (ComBoxListColumn col in _ColumnDict[tb])
            {
                // Every configured column is read, hidden ones included, so a hidden key column
                // can fill Tag; DBNull gives an empty Text and a null Tag.
                object value = row[col.FieldName];
                if (value == DBNull.Value) value = null;
                if (col.IsReturnText) tb.Text = Convert.ToString(value);
                if (col.IsReturnTag) tb.Tag = value;
            }
            //光标停于文本的最后
            tb.SelectionStart = tb.Text.Length;
        }

        /// <summary>
        /// 关闭表格
        /// </summary>
        /// <param name="focusTextBox">焦点是否回到输入框</param>
        private void HideGridView(bool focusTextBox)
        {
            // The grid is only hidden, not destroyed, so it can be reused.
            if (_GridView != null) _GridView.Visible = false;
            if (focusTextBox && _ShowTextBox != null) _ShowTextBox.Focus();
            _ShowTextBox = null;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The grid is disposed here as well as being a child of its form; setting it to null
            // makes a later show create a new one.
            if (disposing && _GridView != null)
            {
                _GridView.Dispose();
                _GridView = null;
            }
            base.Dispose(disposing);
        }
    }
}
