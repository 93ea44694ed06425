namespace SelvaZa.Win
{
    partial class FrmCrud
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStripTop = new System.Windows.Forms.ToolStrip();
            this.tsTxtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.tsBtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tsBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDel = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAdSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dgv = new SelvaZa.Win.Controls.GridView();
            this.toolStripPage = new System.Windows.Forms.ToolStrip();
            this.tsBtnFirst = new System.Windows.Forms.ToolStripButton();
            this.tsBtnPrev = new System.Windows.Forms.ToolStripButton();
            this.tsBtnNext = new System.Windows.Forms.ToolStripButton();
            this.tsBtnLast = new System.Windows.Forms.ToolStripButton();
            this.tsLblPage = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.toolStripPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripTop
            // 
            this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsTxtSearch,
            this.tsBtnSearch,
            this.toolStripSeparator1,
            this.tsBtnAdd,
            this.tsBtnEdit,
            this.tsBtnDel,
            this.toolStripSeparator2,
            this.tsBtnAdSearch});
            this.toolStripTop.Location = new System.Drawing.Point(0, 0);
            this.toolStripTop.Name = "toolStripTop";
            this.toolStripTop.Size = new System.Drawing.Size(885, 34);
            this.toolStripTop.TabIndex = 0;
            // 
            // tsTxtSearch
            // 
            this.tsTxtSearch.Name = "tsTxtSearch";
            this.tsTxtSearch.Size = new System.Drawing.Size(160, 27);
            // Mono 的 TextBox 首选宽度为 0，工具栏会按它把文本框排成 0 宽；最小宽度使它保持 160
            this.tsTxtSearch.TextBox.MinimumSize = new System.Drawing.Size(160, 0);
            this.tsTxtSearch.ToolTipText = "回车快速检索";
            this.tsTxtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsTxtSearch_KeyDown);
            // 
            // tsBtnSearch
            // 
            this.tsBtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnSearch.Name = "tsBtnSearch";
            this.tsBtnSearch.Text = "搜索";
            this.tsBtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // tsBtnAdd
            // 
            this.tsBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnAdd.Enabled = false;
            this.tsBtnAdd.Name = "tsBtnAdd";
            this.tsBtnAdd.Text = "新增";
            this.tsBtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // tsBtnEdit
            // 
            this.tsBtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnEdit.Enabled = false;
            this.tsBtnEdit.Name = "tsBtnEdit";
            this.tsBtnEdit.Text = "编辑";
            this.tsBtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // tsBtnDel
            // 
            this.tsBtnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnDel.Enabled = false;
            this.tsBtnDel.Name = "tsBtnDel";
            this.tsBtnDel.Text = "删除";
            this.tsBtnDel.Click += new System.EventHandler(this.BtnDel_Click);
            // 
            // tsBtnAdSearch
            // 
            this.tsBtnAdSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnAdSearch.Name = "tsBtnAdSearch";
            this.tsBtnAdSearch.Text = "高级搜索";
            this.tsBtnAdSearch.Click += new System.EventHandler(this.AdSearch_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv.BackgroundColor = System.Drawing.Color.Snow;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(0, 28);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(885, 411);
            this.dgv.TabIndex = 1;
            this.dgv.UseControlStyle = true;
            // 
            // toolStripPage
            // 
            this.toolStripPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnFirst,
            this.tsBtnPrev,
            this.tsLblPage,
            this.tsBtnNext,
            this.tsBtnLast});
            this.toolStripPage.Location = new System.Drawing.Point(0, 439);
            this.toolStripPage.Name = "toolStripPage";
            this.toolStripPage.Size = new System.Drawing.Size(885, 30);
            this.toolStripPage.TabIndex = 2;
            // 
            // tsBtnFirst
            // 
            this.tsBtnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnFirst.Name = "tsBtnFirst";
            this.tsBtnFirst.Text = "首页";
            this.tsBtnFirst.Click += new System.EventHandler(this.tsBtnFirst_Click);
            // 
            // tsBtnPrev
            // 
            this.tsBtnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnPrev.Name = "tsBtnPrev";
            this.tsBtnPrev.Text = "上一页";
            this.tsBtnPrev.Click += new System.EventHandler(this.tsBtnPrev_Click);
            // 
            // tsBtnNext
            // 
            this.tsBtnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnNext.Name = "tsBtnNext";
            this.tsBtnNext.Text = "下一页";
            this.tsBtnNext.Click += new System.EventHandler(this.tsBtnNext_Click);
            // 
            // tsBtnLast
            // 
            this.tsBtnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnLast.Name = "tsBtnLast";
            this.tsBtnLast.Text = "末页";
            this.tsBtnLast.Click += new System.EventHandler(this.tsBtnLast_Click);
            // 
            // tsLblPage
            // 
            this.tsLblPage.Name = "tsLblPage";
            this.tsLblPage.Text = "第 1/1 页，共 0 条";
            // 
            // FrmCrud
            // 
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new System.Drawing.Size(885, 464);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.toolStripPage);
            this.Controls.Add(this.toolStripTop);
            this.Name = "FrmCrud";
            this.Text = "列表维护";
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.toolStripPage.ResumeLayout(false);
            this.toolStripPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.ToolStrip toolStripTop;
        protected System.Windows.Forms.ToolStripTextBox tsTxtSearch;
        protected System.Windows.Forms.ToolStripButton tsBtnSearch;
        protected System.Windows.Forms.ToolStripButton tsBtnAdd;
        protected System.Windows.Forms.ToolStripButton tsBtnEdit;
        protected System.Windows.Forms.ToolStripButton tsBtnDel;
        protected System.Windows.Forms.ToolStripButton tsBtnAdSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        protected SelvaZa.Win.Controls.GridView dgv;
        protected System.Windows.Forms.ToolStrip toolStripPage;
        protected System.Windows.Forms.ToolStripButton tsBtnFirst;
        protected System.Windows.Forms.ToolStripButton tsBtnPrev;
        protected System.Windows.Forms.ToolStripButton tsBtnNext;
        protected System.Windows.Forms.ToolStripButton tsBtnLast;
        protected System.Windows.Forms.ToolStripLabel tsLblPage;
    }
}
