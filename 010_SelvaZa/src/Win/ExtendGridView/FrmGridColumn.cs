/*
 * Maintenance form for grid column settings. Each FrmCrud hook forwards to one GridViewBLL
 * instance, which handles paging, search, saving and deleting of Sys_GridColumn rows. On load, the
 * owner form's ContainerName becomes the BLL's SearchForm, so the list is limited to that form's
 * columns, and then the first search runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelvaZa.DBModel;
using SelvaZa.Win.Controls;
using SelvaZa.Utils;
using SelvaZa.DbCore.Cores;
using SelvaZa.Utils.Helpers;
using SelvaZa.Win.DB;

namespace SelvaZa.Win.ExtendGridView
{
    /// <summary>
    /// Grig列编辑窗口
    /// </summary>
    public partial class FrmGridColumn : FrmCrud
    {
        private readonly GridViewBLL BLLObj = new GridViewBLL();

        public FrmGridColumn()
        {
            InitializeComponent();
        }

        #region 重载事件方法

        //创建添加窗体
        protected override FrmBaseEdit CreateAddForm()
        {
            // The add form gets the form name taken on load and the current row count of the list
            // grid; its OwnerForm is this form's Owner, not this form.
            return new FrmGridColumnEdit() { OwnerForm = this.Owner,
                SearchFormName = this.BLLObj.SearchForm, DgvRowCount = dgv.RowCount };
        }
        //绑定数据源
        protected override DataTable GetDataSource(int pageNo, int pageSize, string searchVal, out int rowCount)
        {
            return BLLObj.GetData(pageNo, pageSize, searchVal, out rowCount);
        }
        //添加表格
        protected override ApiResult<string> AddSaveHandle(object m)
        {
            return BLLObj.Add(m as Sys_GridColumn);
        }
        //修改表格
        protected override ApiResult<string> EditSaveHandle(object m)
        {
            return BLLObj.Edit(m as Sys_GridColumn);
        }
        public override object GetGridSelected()
        {
            return dgv.GetSelectedClassData<Sys_GridColumn>();
        }

        //删除表格
        protected override ApiResult DelHandle(object m)
        {
            return BLLObj.Del(m as Sys_GridColumn);
        }
        public override object CreateSaveModel()
        {
            return new Sys_GridColumn();
        }

        protected override void AdSearch_Click(object sender, EventArgs e)
        {
            // Advanced search uses the same join text, ADJoinSql, that GetData uses.
            ADSearch(BLLObj.ADJoinSql, BindDataSource, null);
        }

        #endregion

        #region 窗体编辑（如果没有初始设计功能，可以写代码）
        private void FrmGridColumn_Load(object sender, EventArgs e)
        {
            var form = this.Owner as IFormContainer;
            // With an owner that is not an IFormContainer, SearchForm stays unset and no search
            // runs on load.
            if (form != null)
            {
                BLLObj.SearchForm = form.ContainerName;
                if (FrmBase.IsManager)
                {
                    void SetRights(ToolStripItem item)
                    {
                        // For managers, every disabled toolbar item is enabled and shown; items
                        // that are already enabled keep their current visibility.
                        if (!item.Enabled) item.Enabled = item.Visible = true;
                    }
                    Win.Extend.ToolStripEx.LoopItem(toolStripTop, SetRights);
                }
                BtnSearch_Click(sender, e);
            }
        }
        #endregion
    }
}
