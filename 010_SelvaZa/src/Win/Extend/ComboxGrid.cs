/*
 * Attaches a drop-down lookup grid to one or more EditText boxes. InitArgs stores each box's
 * ComboxGridArgs in CGArgDict, hooks the box's events and creates one GridView that every box
 * shares. A key press (Enter, or any qualifying key once IsAnyKeyShow and the length threshold
 * allow it) calls ShowGridView, which fetches rows through GetDataSourceHandle, rebuilds the
 * columns when the grid changes owner, then sizes and places the grid below the box inside its
 * form. Choosing a row by Enter or double-click goes to SelectedRowHandle, which writes the chosen
 * fields back into the box and raises OnSelectedRowItem. The grid's Tag records which box owns it,
 * and _IsInput tells typed edits apart from text set by code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelvaZa.Utils.Helpers;
using SelvaZa.Win.Controls;

namespace SelvaZa.Win.Extend
{
    public class ComboxGrid
    {
        /// <summary>
        /// 查询眼数据 ,EditText 输入框, object selItem 选择的一行数据
        /// </summary>
        public event Action<EditText, object> OnSelectedRowItem;
        /// <summary>
        /// Raised with the box's settings before the data source is queried, so handlers can change
        /// those settings for this showing.
        /// </summary>
        public event Action<ComboxGridArgs> OnBeforeShowGridView;
        /// <summary>
        /// Set on each key press and cleared on Leave and after a selection; TxtBox_TextChanged
        /// acts only while it is set, so text written by code does not clear ValueItem.
        /// </summary>
        private bool _IsInput;
        private GridView _gvw;
        /// <summary>
        /// Holds one settings entry per registered box; the handlers look boxes up here, and the
        /// indexer throws KeyNotFoundException for a box never passed to InitArgs.
        /// </summary>
        private readonly Dictionary<EditText, ComboxGridArgs> CGArgDict = new Dictionary<EditText, ComboxGridArgs>();
        public GridView GridView => _gvw;

        /// <summary>
        /// 创建gridView控件
        /// </summary>
        private void InitGridView()
        {
            // Only the first call builds the grid; later InitArgs calls reuse it until Clear sets
            // it back to null.
            if (_gvw == null)
            {
                _gvw = new GridView();
                _gvw.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                _gvw.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                // Scroll bars start off; ShowGridView turns on the vertical bar only when the rows
                // exceed MaxRowCount.
                _gvw.ScrollBars = ScrollBars.None;
                _gvw.RowHeadersVisible = false;
                _gvw.DisplayRowNo = false;
                _gvw.MouseDoubleClick += delegate (object s, MouseEventArgs e)
                {
                    SelectedRowHandle();
                };
                // Enter on the grid confirms the selected row; Escape closes the grid and returns
                // focus to the owning box, which is read from Tag.
                _gvw.KeyDown += new KeyEventHandler((s, e) =>
                {
                    if (e.KeyCode == Keys.Return) SelectedRowHandle();
                    //按Esc取消TextBox—Enter事件
                    if (e.KeyCode == Keys.Escape)
                    {
                        TextBox txtT = _gvw.Tag as TextBox;//获取TextBox对象
                        _gvw.Visible = false;//隐藏GridView在
                        txtT.Focus();//得到焦点，以防按ESC以后光标丢失在未知空间
                        //光标停于文本框的最后
                        txtT.SelectionStart = txtT.Text.Length;
                    }
                });
            }
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        /// <param name="txtBox">输入框</param>
        private void RegisterTextBoxEvent(EditText txtBox)
        {
            //输入框得到焦点事件
            txtBox.Enter -= TxtBox_Enter;
            // Each handler is removed before it is added, so registering the same box in a later
            // InitArgs call does not attach it twice.
            txtBox.Enter += TxtBox_Enter;
            txtBox.KeyPress -= TxtBox_KeyPress;
            txtBox.KeyPress += TxtBox_KeyPress;
            txtBox.KeyUp -= TxtBox_KeyUp;
            txtBox.KeyUp += TxtBox_KeyUp;
            txtBox.TextChanged -= TxtBox_TextChanged;
            txtBox.TextChanged += TxtBox_TextChanged;
            txtBox.Leave -= TxtBox_Leave;
            txtBox.Leave += TxtBox_Leave;
            txtBox.LocationChanged -= TxtBox_LocationChanged;
            txtBox.LocationChanged += TxtBox_LocationChanged;
        }

        private void TxtBox_LocationChanged(object sender, EventArgs e)
        {
            EditText txt = sender as EditText;
            // This only sets a flag; ShowGridView moves the grid the next time it opens for this
            // box while the box still owns it.
            if (CGArgDict.ContainsKey(txt)) CGArgDict[txt].LocationChanged = true;
        }

        private void TxtBox_Leave(object sender, EventArgs e)
        {
            _IsInput = false;//改变输入标识
        }

        private void TxtBox_TextChanged(object sender, EventArgs e)
        {
            //没有输入不触发
            if (!_IsInput) return;
            EditText txt = (EditText)sender;
            var cg = CGArgDict[txt];
            // Once a row has set ValueItem and a tag field is configured, any typed change drops
            // both the value and the whole text, so the box never shows text that disagrees with
            // its value. Setting Text here raises this handler again, which then stops because
            // ValueItem is now null.
            if (txt.ValueItem != null && !StringHelper.IsEmpty(cg.RetrunTagField))
            {//改变Tag为null，因为文本已经改变。不是根据值弹出的GridView
                txt.ValueItem = null;
                txt.Text = string.Empty;
            }
        }

        private void TxtBox_KeyUp(object sender, KeyEventArgs e)
        {
            //按Enter不执行ShowGridView事件
            EditText txt = (EditText)sender;
            var cg = CGArgDict[txt];
            // Enter is left out here because TxtBox_KeyPress already opens the grid on character
            // 13.
            if (e.KeyCode != Keys.Return)
            {
                // Example: with KeyPressMinlength 2 the grid opens from the third character. The
                // range D0 through Divide in the Keys enumeration covers the top-row digits, the
                // letters and the numeric keypad keys.
                if (cg.IsAnyKeyShow && txt.TextLength > cg.KeyPressMinlength)
                {
                    //0-9 A-Z  和退格
                    if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Divide) || e.KeyCode == Keys.Back)
                    {
                        ShowGridView(txt);
                    }
                }
            }
            //按下键移动到Vgrid
            if (e.KeyCode == Keys.Down && GridView.Visible)
            {
                // Down moves focus into the open grid with its first row selected; ShowGridView
                // leaves every row unselected.
                GridView.Rows[0].Selected = true;
                GridView.Focus();
            }
        }

        private void TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks that the user is typing, before Enter (13) opens the grid or Escape (27) hides
            // it.
            _IsInput = true;
            EditText txtT = (EditText)sender;
            //回车事件显示GridView
            if (e.KeyChar == 13) ShowGridView(txtT);
            //按下Esc隐藏Vgrid
            if (e.KeyChar == 27) GridView.Visible = false;
        }

        private void TxtBox_Enter(object sender, EventArgs e)
        {
            // When focus enters a different registered box, a grid still showing for the previous
            // box is hidden.
            if (GridView != null && GridView.Tag != sender)
            {
                GridView.Visible = false;
            }
        }

        private void SelectedRowHandle()
        {
            // The double-click and Enter paths read the selected row's item and the owning box
            // from Tag, then share the overload below.
            object selItem = GridView.GetSelectedItemData();
            EditText tb = (GridView.Tag as EditText);
            SelectedRowHandle(tb, selItem);
        }
        private void SelectedRowHandle(EditText tb, object selItem)
        {
            // Cleared before Text and ValueItem are written, so TxtBox_TextChanged ignores these
            // writes instead of wiping the value just chosen.
            _IsInput = false;//改变输入标识
            var cgArgs = CGArgDict[tb];
            GridView.Visible = false;
            // Both fields are read from the selected item through ReflectionHelper by the
            // configured names; with a DataTable source the item is a DataRow, with a list source
            // it is the list element.
            if (!string.IsNullOrEmpty(cgArgs.RetrunTagField))
                tb.ValueItem = ReflectionHelper.GetPropertyValue(selItem, cgArgs.RetrunTagField);
            //返回数据设置
            if (!string.IsNullOrWhiteSpace(cgArgs.ReturnTextField))
            {
                object item = SelvaZa.Utils.Helpers.ReflectionHelper.GetPropertyValue(selItem, cgArgs.ReturnTextField);
                tb.Text = item?.ToString();
            }
            // Focus goes back to the box before the simulated Tab, so Tab moves on from the box
            // rather than from the grid; the callback runs last, after the text and value are set.
            tb.Focus();
            if (cgArgs.IsSendTabKey) SendKeys.Send("{Tab}");// 模拟 Tab按键动作 TAB
            //执行回调
            OnSelectedRowItem?.Invoke(tb, selItem);
        }
        /// <summary>
        /// Adds up the Left offsets from the control through each container until it reaches the
        /// one placed directly on a Form, which gives a position in the coordinates of the form
        /// that hosts the grid. Example: a box at 10 inside a panel at 200 gives 210.
        /// </summary>
        private int GetLeft(Control crl)
        {
            if (crl.Parent is Form) { return crl.Left; }
            return crl.Left + GetLeft(crl.Parent);
        }
        /// <summary>
        /// Same walk as GetLeft but for Top; ShowGridView adds the box height to this so the grid
        /// sits just below the box.
        /// </summary>
        private int GetTop(Control crl)
        {
            if (crl.Parent is Form) { return crl.Top; }
            return crl.Top + GetTop(crl.Parent);
        }

        /// <summary>
        /// 显示GridView
        /// </summary>
        /// <param name="tb">输入框</param>
        private void ShowGridView(EditText tb)
        {
            // Boxes never registered through InitArgs are ignored.
            if (!CGArgDict.ContainsKey(tb)) return;
            var argEdit = CGArgDict[tb];
            OnBeforeShowGridView?.Invoke(argEdit);
            // The handler receives the current text as its filter; a missing handler or a null
            // result counts as zero rows and hides the grid.
            object DataSource = argEdit.GetDataSourceHandle?.Invoke(tb.Text);
            int count = 0;
            if (DataSource != null)
            {
                if (DataSource is System.Collections.IList list)
                {
                    count = list.Count;

                    // With IsAutoSelected on, a single match fills the box directly and the grid
                    // is never shown.
                    if (argEdit.IsAutoSelected && count == 1)
                    {
                        SelectedRowHandle(tb, list[0]);
                        return;
                    }
                }
                else if (DataSource is DataTable dTable)
                {
                    count = dTable.Rows.Count;

                    if (argEdit.IsAutoSelected && count == 1)
                    {
                        SelectedRowHandle(tb, dTable.Rows[0]);
                        return;
                    }
                }
                else
                {
                    // Any source other than an IList or a DataTable raises this exception, so
                    // GetDataSourceHandle must return one of the two.
                    throw new NotImplementedException("不支持绑定的数据类型，仅支持List与DataTable");
                }
            }

            if (count == 0)
            {
                GridView.Visible = false;
                return;
            }

            // The columns are rebuilt and the grid is moved only when it switches to a different
            // box; reopening for the same box only swaps the data, and repositions the grid if the
            // box has moved.
            if (GridView.Tag != tb)
            {

                GridView.DataSource = null; //清空数据源
                _gvw.Columns.Clear();//清除列
                _gvw.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                // Zero (NotSet) and None both fall back to DisplayedCells.
                if (argEdit.AutoSizeColumnsMode != 0 && argEdit.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None)
                {
                    GridView.AutoSizeColumnsMode = argEdit.AutoSizeColumnsMode;
                }
                else
                {
                    GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                }

                foreach (var col in argEdit.Columns)
                {
                    var colFrist = GridView.CreateColumn(col.ColumnType, col.ColumnCaption, col.ColumnFiled);
                    colFrist.Visible = col.IsVisible;
                    colFrist.DefaultCellStyle.Format = col.ColumnFormat;
                    if (!StringHelper.IsEmpty(col.ColumnFormat)) colFrist.DefaultCellStyle.Format = col.ColumnFormat;
                    if (col.ColumnWidth > 0) colFrist.Width = col.ColumnWidth;
                    if (col.Alignment != 0) colFrist.DefaultCellStyle.Alignment = col.Alignment;
                    if (col.AutoSizeMode != 0) colFrist.AutoSizeMode = col.AutoSizeMode;
                    //添加显示列名
                    _gvw.Columns.Add(colFrist);
                }
                // With no configured columns the grid is not shown and Tag is left unchanged, so
                // the next call goes through this rebuild again.
                if (_gvw.Columns.Count == 0) return;

                GridView.DataSource = DataSource;
                GridView.Tag = tb;
                // The grid is parented to the box's form, so the GetTop and GetLeft coordinates
                // apply and the grid can float above the other controls.
                GridView.Parent = tb.FindForm();
                GridView.BringToFront();
                _gvw.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                GridView.Top = GetTop(tb) + tb.Height;
                GridView.Left = GetLeft(tb);
                GridView.AutoResizeColumns();
            }
            else
            {
                if (argEdit.LocationChanged)//位置改变刷新位置
                {
                    GridView.Top = GetTop(tb) + tb.Height;
                    GridView.Left = GetLeft(tb);
                    argEdit.LocationChanged = false;
                }
                GridView.DataSource = DataSource;
            }

            //刷新VGrid可见
            GridView.Visible = true;
            // Example: visible columns 80 and 100 wide give a GWidth of 182, with one pixel added
            // per column; with 15 rows and MaxRowCount 10, the width becomes 202 to leave room for
            // the scroll bar.
            int GWidth = 0;
            //获取VGrid宽
            for (int i = 0; i < GridView.Columns.Count; i++)
            {
                if (GridView.Columns[i].Visible)
                    GWidth += GridView.Columns[i].Width + 1;
            }
            // rowCount is how many rows show without scrolling: MaxRowCount, or fewer when the
            // data has fewer rows. The height below is rowCount row heights plus the header plus
            // 5, for example 10 × 22 + 25 + 5 = 250.
            int rowCount = argEdit.MaxRowCount;
            if (rowCount > GridView.Rows.Count) rowCount = GridView.Rows.Count;
            //重置GridView宽度
            if (GridView.Rows.Count > rowCount)
            {
                //显示滚动条
                GridView.ScrollBars = ScrollBars.Vertical;
                GridView.Width = GWidth + 20;
            }
            else
            {
                GridView.Width = GWidth;

                //单列全屏显示
                if (argEdit.Columns.Count(s => s.IsVisible) == 1) GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            //获取行高
            Int32 rHeight = GridView.Rows[0].Height;

            //重置GridView高度使全部行可见
            GridView.Height = rHeight * rowCount + GridView.ColumnHeadersHeight + 5;

            //GridView宽小于Txt宽
            if (GridView.Width < tb.Width) GridView.Width = tb.Width;

            // The form is the reference for the edge checks below; a grid too tall for the space
            // under the box is moved above it, its Top dropping by the box height plus its own
            // height.
            Control frm = GridView.Parent;//获取父类

            //右边界检查
            if (GridView.Width > (frm.Width - GridView.Left))
            {
                // When the grid would run past the form's right edge, it shifts left so its right
                // edge lines up with the box's right edge. Example: a box at 500 that is 100 wide
                // and a grid 300 wide in a 700-wide form: 300 > 200, so Left becomes 300 and both
                // end at 600.
                GridView.Left -= GridView.Width - tb.Width;
            }

            //下边界
            if (GridView.Height > (frm.Height - GridView.Top - tb.Height))
            {
                //根据TXT重置top
                GridView.Top -= tb.Height + GridView.Height;
            }

            //超出边界处理
            if (GridView.Width > frm.Width)
            {
                // A grid wider or taller than the form itself is shrunk to the form's size less 20
                // and placed 10 pixels in.
                GridView.Width = frm.Width - 20;
                GridView.Left = 10;
            }
            if (GridView.Height > frm.Height)
            {
                GridView.Height = frm.Height - 20;
                GridView.Top = 10;
            }

            // The last clamp keeps the grid at least 5 pixels inside the form's left and top
            // edges.
            if (GridView.Left < 5)
                GridView.Left = 5;

            if (GridView.Top < 5)
                GridView.Top = 5;

            // No row is left selected; pressing Down in the box selects the first one.
            GridView.Rows[0].Selected = false;
        }
        /// <summary>
        /// 初始化绑定
        /// </summary>
        public void InitArgs(params ComboxGridArgs[] args)
        {
            // Each box maps to its latest args, so passing a box again replaces its settings;
            // after the loop the shared grid is created if it does not exist yet.
            if (args == null) return;
            foreach (var item in args)
            {
                CGArgDict[item.TxtBox] = item;
                RegisterTextBoxEvent(item.TxtBox);
            }
            InitGridView();
        }

        /// <summary>
        /// 清空绑定
        /// </summary>
        public void Clear()
        {
            // The boxes lose their handlers and the grid leaves the form. A new InitArgs call creates a fresh grid.
            foreach (EditText txtBox in CGArgDict.Keys)
            {
                txtBox.Enter -= TxtBox_Enter;
                txtBox.KeyPress -= TxtBox_KeyPress;
                txtBox.KeyUp -= TxtBox_KeyUp;
                txtBox.TextChanged -= TxtBox_TextChanged;
                txtBox.Leave -= TxtBox_Leave;
                txtBox.LocationChanged -= TxtBox_LocationChanged;
            }
            _gvw?.Dispose();
            _gvw = null;//清空GridView
            CGArgDict.Clear();//清空字典
        }

        /// <summary>
        /// Returns the live settings object, so changes to it affect later showings for that box.
        /// </summary>
        public ComboxGridArgs GetConfigArg(EditText txt)
        {
            return CGArgDict[txt];
        }
    }
}
