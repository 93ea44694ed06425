/*
 * A dialog for adding or editing one grid-column row. Before the dialog is shown, the caller sets
 * OwnerForm, SearchFormName and DgvRowCount. The Load handler uses them only when Args carries no
 * SetModel, that is, for a new row, and fills in defaults there. FindGrid walks the owner's
 * control tree to pick the grid name.
 */
using System;
using System.Windows.Forms;
using SelvaZa.Win.Controls;

namespace SelvaZa.Win.ExtendGridView
{
    /// <summary>
    /// 表格列（Sys_GridColumn）的新增、编辑窗体
    /// 列类型为 DgvColumnType 的名称（TextBox、CheckBox）；对齐、自动宽度为 DataGridViewContentAlignment、
    /// DataGridViewAutoSizeColumnMode 的名称；数据类型为 System 下的类型名（String、Int32、Decimal、DateTime），供高级搜索转换条件的值
    /// </summary>
    public partial class FrmGridColumnEdit : FrmBaseEdit
    {
        public FrmGridColumnEdit()
        {
            InitializeComponent();
        }

        #region 调用窗体的信息

        /// <summary>
        /// 调用的窗体（要设置表格列的窗体）
        /// </summary>
        public Form OwnerForm { get; set; }

        /// <summary>
        /// 调用窗体的名称（Sys_GridColumn.FormName）
        /// </summary>
        public string SearchFormName { get; set; }

        /// <summary>
        /// 列表中已有的行数
        /// </summary>
        public int DgvRowCount { get; set; }

        #endregion

        private void FrmGridColumnEdit_Load(object sender, EventArgs e)
        {
            // 编辑时显示原值；新增时窗体名取调用窗体，表格取调用窗体中的第一个表格，序号接在已有的行之后
            if (Args?.SetModel != null) return;
            txtFormName.Text = SearchFormName;
            // When OwnerForm is unset or holds no grid, FindGrid returns null and the grid-name
            // box is left with no text.
            txtDgvName.Text = FindGrid(OwnerForm)?.Name;
            // The new index follows the existing rows. With 5 rows already listed, the index shown
            // is 5, which is the next zero-based position.
            txtColumnIndex.Text = DgvRowCount.ToString();
            txtColumnType.Text = DgvColumnType.TextBox.ToString();
            chkIsVisible.Checked = true;
        }

        /// <summary>
        /// 控件中的第一个表格（含子控件）
        /// </summary>
        private static DataGridView FindGrid(Control parent)
        {
            // This guard also ends the recursion when OwnerForm was never set.
            if (parent == null) return null;
            foreach (Control c in parent.Controls)
            {
                // The search is depth-first. A control is tested first, then its children, before
                // the next sibling. So a grid nested in an earlier panel wins over a later
                // top-level grid.
                DataGridView dgv = c as DataGridView ?? FindGrid(c);
                if (dgv != null) return dgv;
            }
            return null;
        }
    }
}
