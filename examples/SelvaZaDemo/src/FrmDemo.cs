/*
 * Windows Forms demo form built entirely in code. InitializeComponent creates the toolbar and a
 * read-only, full-row grid. The Load handler fills the grid from the nested DemoBLL, which queries
 * Sys_Menu through the inherited DB and returns a DataTable. Each toolbar button opens its dialog
 * modally, owned by this form, and disposes it once closed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelvaZa.DBModel;
using SelvaZa.Win;
using SelvaZa.Win.Controls;
using SelvaZa.Win.DB;
using SelvaZa.Win.ExtendGridView;
using SelvaZa.Win.MenuRole;

namespace SelvaZaDemo
{
    /// <summary>
    /// 示例窗体：表格 dgvMenu 列出菜单（Sys_Menu），它的列按 Sys_GridColumn 中 FrmDemo 的配置在载入时建立；
    /// 工具栏打开表格列维护（以本窗体为调用窗体）与角色菜单
    /// </summary>
    public class FrmDemo : FrmBase
    {
        private ToolStrip tsMain;
        private ToolStripButton tsBtnGridColumn;
        private ToolStripButton tsBtnRoleMenu;
        private GridView dgvMenu;

        public FrmDemo()
        {
            InitializeComponent();
        }

        #region 界面

        private void InitializeComponent()
        {
            tsBtnGridColumn = new ToolStripButton { Name = "tsBtnGridColumn", Text = "表格列设置" };
            tsBtnGridColumn.Click += tsBtnGridColumn_Click;
            tsBtnRoleMenu = new ToolStripButton { Name = "tsBtnRoleMenu", Text = "角色菜单" };
            tsBtnRoleMenu.Click += tsBtnRoleMenu_Click;
            tsMain = new ToolStrip { Name = "tsMain" };
            tsMain.Items.AddRange(new ToolStripItem[] { tsBtnGridColumn, tsBtnRoleMenu });
            dgvMenu = new GridView
            {
                Name = "dgvMenu",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            Controls.Add(dgvMenu);
            Controls.Add(tsMain);
            Name = "FrmDemo";
            Text = "SelvaZa 示例";
            ClientSize = new System.Drawing.Size(1000, 600);
            Load += FrmDemo_Load;
        }

        #endregion

        private void FrmDemo_Load(object sender, EventArgs e)
        {
            dgvMenu.DataSource = new DemoBLL().GetMenus();
        }

        private void tsBtnGridColumn_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmGridColumn())
            {
                frm.ShowDialog(this);
            }
        }

        private void tsBtnRoleMenu_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmRoleMenu())
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 示例的数据
        /// </summary>
        private class DemoBLL : BLLBase
        {
            public DataTable GetMenus()
            {
                var qc = DB.CreateQuery<Sys_Menu>();
                // The return value of OrderBy is discarded, so the ordering reaches DB.Query only
                // if OrderBy changes qc itself.
                qc.OrderBy(s => s.OrderNo);
                return DB.Query(qc).ToDataTable();
            }
        }
    }
}
