/*
 * List maintenance base. PageNo, PageSize and RowCount drive GetDataSource, and the toolbar
 * buttons call virtual hooks that subclasses override. Each add or edit opens a fresh form from
 * CreateAddForm, because FrmBaseEdit disposes itself. After a successful save or delete, the
 * current page is reloaded. Advanced search swaps in an unpaged table until the next search or
 * page change rebinds the normal list. Left as they are, the hooks return null or a failed result,
 * so add and edit do nothing and saves fail.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelvaZa.Utils;

namespace SelvaZa.Win
{
    /// <summary>
    /// 列表维护窗体基类：工具栏 toolStripTop（搜索、新增、编辑、删除、高级搜索）、表格 dgv 与分页
    /// 子类重写取数据、建编辑窗体、保存与删除等方法
    /// 本类不设 AutoScaleDimensions，由子类的设计器缩放一次（Mono 会在基类与子类的 InitializeComponent 中各缩放一次）
    /// </summary>
    public partial class FrmCrud : FrmBase
    {
        public FrmCrud()
        {
            InitializeComponent();
        }

        #region 分页

        /// <summary>
        /// 每页行数
        /// </summary>
        public int PageSize { get; set; } = 20;

        /// <summary>
        /// 当前页码（从 1 开始）
        /// </summary>
        public int PageNo { get; protected set; } = 1;

        /// <summary>
        /// 满足条件的总行数
        /// </summary>
        public int RowCount { get; protected set; }

        /// <summary>
        /// 总页数（至少 1）
        /// </summary>
        public int PageCount
        {
            // Rounds up. With RowCount 45 and PageSize 20, (45+19)/20 = 3 pages. With RowCount 0
            // the result is 0, which Max raises to 1.
            get { return Math.Max(1, (RowCount + PageSize - 1) / PageSize); }
        }

        private void GoPage(int pageNo)
        {
            // Clamps against the RowCount from the last bind. Prev on page 1 asks for 0 and gets
            // 1; Next on page 3 of 3 asks for 4 and gets 3. Either way the page is still reloaded.
            PageNo = Math.Max(1, Math.Min(pageNo, PageCount));
            BindDataSource();
        }

        private void tsBtnFirst_Click(object sender, EventArgs e)
        {
            GoPage(1);
        }

        private void tsBtnPrev_Click(object sender, EventArgs e)
        {
            GoPage(PageNo - 1);
        }

        private void tsBtnNext_Click(object sender, EventArgs e)
        {
            GoPage(PageNo + 1);
        }

        private void tsBtnLast_Click(object sender, EventArgs e)
        {
            GoPage(PageCount);
        }

        #endregion

        #region 数据

        /// <summary>
        /// 按当前页码与搜索框的文本取一页数据显示到表格
        /// </summary>
        protected void BindDataSource()
        {
            int rowCount;
            // The subclass reports the total row count through rowCount, which the label and later
            // clamping need.
            dgv.DataSource = GetDataSource(PageNo, PageSize, tsTxtSearch.Text.Trim(), out rowCount);
            // RowCount must be set before the label is built, because PageCount reads it.
            RowCount = rowCount;
            tsLblPage.Text = string.Format("第 {0}/{1} 页，共 {2} 条", PageNo, PageCount, RowCount);
        }

        /// <summary>
        /// 显示高级搜索的结果（不分页；翻页或搜索时回到普通列表）
        /// </summary>
        protected void BindDataSource(DataTable dt)
        {
            dgv.DataSource = dt;
            // A null table counts as 0 rows.
            RowCount = dt == null ? 0 : dt.Rows.Count;
            // Paging after this clamps against the advanced result count but rebinds the normal
            // list from GetDataSource.
            PageNo = 1;
            tsLblPage.Text = string.Format("高级搜索，共 {0} 条", RowCount);
        }

        /// <summary>
        /// 搜索：从第一页开始
        /// </summary>
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            // BindDataSource does not clamp, so the page is reset first; otherwise a narrower
            // search could ask for a page past its end.
            PageNo = 1;
            BindDataSource();
        }

        private void tsTxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyCode == Keys.Enter) BtnSearch_Click(sender, e);
        }

        #endregion

        #region 新增、编辑、删除

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // A null form means the subclass has no editor, and the click does nothing.
            FrmBaseEdit frm = CreateAddForm();
            if (frm == null) return;
            // No SetModel, so the controls keep their designer values. If CreateSaveModel returns
            // null, Save in the edit form does nothing.
            var result = frm.ShowDialog(new EditFormArgs
            {
                SaveHandle = AddSaveHandle,
                SaveModel = CreateSaveModel()
            });
            if (result)
            {
                // The message comes from the save result, then the current page is reloaded to
                // show the new row.
                ShowMessage(result.msg);
                BindDataSource();
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            object model = GetGridSelected();
            if (model == null)
            {
                ShowMessage("未选中编辑记录"); return;
            }
            // Add and edit share the same editor type from CreateAddForm.
            FrmBaseEdit frm = CreateAddForm();
            if (frm == null) return;
            // The same object is both SetModel and SaveModel, so the controls start from the
            // selected row and a save writes into that object.
            var result = frm.ShowDialog(new EditFormArgs
            {
                SaveHandle = EditSaveHandle,
                SaveModel = model,
                SetModel = model
            });
            if (result)
            {
                ShowMessage(result.msg);
                BindDataSource();
            }
        }

        private void BtnDel_Click(object sender, EventArgs e)
        {
            object model = GetGridSelected();
            if (model == null)
            {
                ShowMessage("未选中任何记录"); return;
            }
            if (!ShowQuestion("确实要删除当前选中记录吗?", "删除确认")) return;
            // The result message is shown on both success and failure, but only success reloads
            // the page.
            var r = DelHandle(model);
            if (r) BindDataSource();
            ShowMessage(r.msg);
        }

        #endregion

        #region 高级搜索

        /// <summary>
        /// 打开高级搜索：条件取自本窗体表格 dgv 中可搜索（IsAdSearch）的列；搜索的结果交给 bindHandle
        /// </summary>
        /// <param name="joinSql">跟在本表之后的关联语句（与列表查询相同）</param>
        /// <param name="bindHandle">显示结果</param>
        /// <param name="modelType">查询的实体（表）；为空时取 CreateSaveModel() 的类型</param>
        protected void ADSearch(string joinSql, Action<DataTable> bindHandle, Type modelType)
        {
            // With no type given, the type of a fresh CreateSaveModel() instance is used; if that
            // is null, the search is not opened.
            modelType = modelType ?? CreateSaveModel()?.GetType();
            if (modelType == null) return;
            // The container and grid names pick this grid's searchable columns. The result reaches
            // bindHandle only when the search dialog returns OK.
            using (FrmADSearch frm = new FrmADSearch(ContainerName, dgv.Name, modelType, joinSql))
            {
                if (frm.ShowDialog(this) == DialogResult.OK) bindHandle(frm.Result);
            }
        }

        #endregion

        #region 子类重写

        /// <summary>
        /// 创建新增（编辑）窗体
        /// </summary>
        protected virtual FrmBaseEdit CreateAddForm()
        {
            // Returning null makes the add and edit buttons do nothing.
            return null;
        }

        /// <summary>
        /// 取一页数据
        /// </summary>
        protected virtual DataTable GetDataSource(int pageNo, int pageSize, string searchVal, out int rowCount)
        {
            // No data: the grid is cleared and the label reads 1 page with 0 rows.
            rowCount = 0;
            return null;
        }

        /// <summary>
        /// 保存新增的实体
        /// </summary>
        protected virtual ApiResult<string> AddSaveHandle(object m)
        {
            return ApiResult.RetErr<string>(null, "不能新增");
        }

        /// <summary>
        /// 保存编辑的实体
        /// </summary>
        protected virtual ApiResult<string> EditSaveHandle(object m)
        {
            return ApiResult.RetErr<string>(null, "不能编辑");
        }

        /// <summary>
        /// 表格选中行的实体，没有选中时为 null
        /// </summary>
        public virtual object GetGridSelected()
        {
            return null;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        protected virtual ApiResult DelHandle(object m)
        {
            return ApiResult.RetErr("不能删除");
        }

        /// <summary>
        /// 新增时接收控件数据的实体
        /// </summary>
        public virtual object CreateSaveModel()
        {
            return null;
        }

        /// <summary>
        /// 高级搜索按钮
        /// </summary>
        protected virtual void AdSearch_Click(object sender, EventArgs e)
        {
            // No join, the query type from CreateSaveModel, and the unpaged table overload of
            // BindDataSource to show the result.
            ADSearch(string.Empty, BindDataSource, null);
        }

        #endregion
    }
}
