namespace SelvaZa.Win.MenuRole
{
    partial class FrmRoleMenu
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRoleMenu));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvRole = new SelvaZa.Win.Controls.GridView();
            this.col_RoleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsRole = new System.Windows.Forms.ToolStrip();
            this.tsBtnRoleAdd = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRoleEdit = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRoleDel = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRoleRefrash = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tvRoleMenu = new SelvaZa.Win.Controls.TreeViewEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tsTree = new System.Windows.Forms.ToolStrip();
            this.tsBtnTreeAddTop = new System.Windows.Forms.ToolStripButton();
            this.tsBtnTreeRefrash = new System.Windows.Forms.ToolStripButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvRoleMenu = new SelvaZa.Win.Controls.GridView();
            this.tsRoleMenu = new System.Windows.Forms.ToolStrip();
            this.tsBtnRoleMneuAdd = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRoleMenuEdit = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRoleMenuDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsTxtMenuSearch = new System.Windows.Forms.ToolStripTextBox();
            this.tsBtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsBtnExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnMenuAdSearch = new System.Windows.Forms.ToolStripButton();
            this.cmNodeOperate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuTreeAddSub = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuTreeEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuTreeDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuTreeSetTop = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRole)).BeginInit();
            this.tsRole.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tsTree.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoleMenu)).BeginInit();
            this.tsRoleMenu.SuspendLayout();
            this.cmNodeOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvRole);
            this.groupBox1.Controls.Add(this.tsRole);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(266, 583);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "角色维护";
            // 
            // dgvRole
            // 
            this.dgvRole.AllowUserToAddRows = false;
            this.dgvRole.AllowUserToDeleteRows = false;
            this.dgvRole.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            this.dgvRole.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRole.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRole.BackgroundColor = System.Drawing.Color.Snow;
            this.dgvRole.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRole.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_RoleName});
            this.dgvRole.DisplayRowNo = true;
            this.dgvRole.DisplayRowNoStyle = SelvaZa.Win.Controls.GridView.RowNoStyle.CustomColumn;
            this.dgvRole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRole.Location = new System.Drawing.Point(3, 61);
            this.dgvRole.MultiSelect = false;
            this.dgvRole.Name = "dgvRole";
            this.dgvRole.ReadOnly = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvRole.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRole.RowTemplate.Height = 23;
            this.dgvRole.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRole.Size = new System.Drawing.Size(260, 519);
            this.dgvRole.TabIndex = 35;
            this.dgvRole.UseControlStyle = true;
            // 
            // col_RoleName
            // 
            this.col_RoleName.DataPropertyName = "RoleName";
            this.col_RoleName.HeaderText = "角色名称";
            this.col_RoleName.Name = "col_RoleName";
            this.col_RoleName.ReadOnly = true;
            // 
            // tsRole
            // 
            this.tsRole.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsRole.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnRoleAdd,
            this.tsBtnRoleEdit,
            this.tsBtnRoleDel,
            this.tsBtnRoleRefrash});
            this.tsRole.Location = new System.Drawing.Point(3, 22);
            this.tsRole.Name = "tsRole";
            this.tsRole.Size = new System.Drawing.Size(260, 39);
            this.tsRole.TabIndex = 34;
            this.tsRole.Text = "菜单分类工具栏";
            // 
            // tsBtnRoleAdd
            // 
            this.tsBtnRoleAdd.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleAdd.Enabled = false;
            this.tsBtnRoleAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleAdd.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleAdd.Image = global::SelvaZa.Win.Properties.Resources.add;
            this.tsBtnRoleAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleAdd.Name = "tsBtnRoleAdd";
            this.tsBtnRoleAdd.Size = new System.Drawing.Size(36, 36);
            this.tsBtnRoleAdd.ToolTipText = "新增";
            this.tsBtnRoleAdd.Click += new System.EventHandler(this.tsBtnRoleAdd_Click);
            // 
            // tsBtnRoleEdit
            // 
            this.tsBtnRoleEdit.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleEdit.Enabled = false;
            this.tsBtnRoleEdit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleEdit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleEdit.Image = global::SelvaZa.Win.Properties.Resources.edit;
            this.tsBtnRoleEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleEdit.Name = "tsBtnRoleEdit";
            this.tsBtnRoleEdit.Size = new System.Drawing.Size(36, 36);
            this.tsBtnRoleEdit.ToolTipText = "编辑";
            this.tsBtnRoleEdit.Click += new System.EventHandler(this.tsBtnRoleEdit_Click);
            // 
            // tsBtnRoleDel
            // 
            this.tsBtnRoleDel.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleDel.Enabled = false;
            this.tsBtnRoleDel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleDel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleDel.Image = global::SelvaZa.Win.Properties.Resources.delete;
            this.tsBtnRoleDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleDel.Name = "tsBtnRoleDel";
            this.tsBtnRoleDel.Size = new System.Drawing.Size(36, 36);
            this.tsBtnRoleDel.ToolTipText = "删除";
            this.tsBtnRoleDel.Click += new System.EventHandler(this.tsBtnRoleDel_Click);
            // 
            // tsBtnRoleRefrash
            // 
            this.tsBtnRoleRefrash.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleRefrash.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleRefrash.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleRefrash.Image = global::SelvaZa.Win.Properties.Resources.refresh;
            this.tsBtnRoleRefrash.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleRefrash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleRefrash.Name = "tsBtnRoleRefrash";
            this.tsBtnRoleRefrash.Size = new System.Drawing.Size(36, 36);
            this.tsBtnRoleRefrash.ToolTipText = "刷新";
            this.tsBtnRoleRefrash.Click += new System.EventHandler(this.tsBtnRoleRefrash_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvRoleMenu);
            this.groupBox2.Controls.Add(this.tsTree);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(266, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 583);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "角色菜单类别";
            // 
            // tvRoleMenu
            // 
            this.tvRoleMenu.AllowDropNode = false;
            this.tvRoleMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvRoleMenu.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvRoleMenu.HideSelection = false;
            this.tvRoleMenu.ImageIndex = 0;
            this.tvRoleMenu.ImageList = this.imageList1;
            this.tvRoleMenu.IsSingleChecked = false;
            this.tvRoleMenu.Location = new System.Drawing.Point(3, 61);
            this.tvRoleMenu.Name = "tvRoleMenu";
            this.tvRoleMenu.SelectedImageIndex = 0;
            this.tvRoleMenu.Size = new System.Drawing.Size(263, 519);
            this.tvRoleMenu.TabIndex = 36;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "org.png");
            this.imageList1.Images.SetKeyName(1, "house.png");
            this.imageList1.Images.SetKeyName(2, "tool1.png");
            // 
            // tsTree
            // 
            this.tsTree.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnTreeAddTop,
            this.tsBtnTreeRefrash});
            this.tsTree.Location = new System.Drawing.Point(3, 22);
            this.tsTree.Name = "tsTree";
            this.tsTree.Size = new System.Drawing.Size(263, 39);
            this.tsTree.TabIndex = 35;
            this.tsTree.Text = "菜单分类工具栏";
            // 
            // tsBtnTreeAddTop
            // 
            this.tsBtnTreeAddTop.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnTreeAddTop.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnTreeAddTop.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnTreeAddTop.Image = global::SelvaZa.Win.Properties.Resources.add;
            this.tsBtnTreeAddTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnTreeAddTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnTreeAddTop.Name = "tsBtnTreeAddTop";
            this.tsBtnTreeAddTop.Size = new System.Drawing.Size(101, 36);
            this.tsBtnTreeAddTop.Text = "新增顶级";
            this.tsBtnTreeAddTop.Click += new System.EventHandler(this.tsBtnTreeAddTop_Click);
            // 
            // tsBtnTreeRefrash
            // 
            this.tsBtnTreeRefrash.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnTreeRefrash.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnTreeRefrash.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnTreeRefrash.Image = global::SelvaZa.Win.Properties.Resources.refresh;
            this.tsBtnTreeRefrash.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnTreeRefrash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnTreeRefrash.Name = "tsBtnTreeRefrash";
            this.tsBtnTreeRefrash.Size = new System.Drawing.Size(73, 36);
            this.tsBtnTreeRefrash.Text = "刷新";
            this.tsBtnTreeRefrash.ToolTipText = "刷新";
            this.tsBtnTreeRefrash.Click += new System.EventHandler(this.tsBtnTreeRefrash_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvRoleMenu);
            this.groupBox3.Controls.Add(this.tsRoleMenu);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(535, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(725, 583);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "菜单列表";
            // 
            // dgvRoleMenu
            // 
            this.dgvRoleMenu.AllowUserToAddRows = false;
            this.dgvRoleMenu.AllowUserToDeleteRows = false;
            this.dgvRoleMenu.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.dgvRoleMenu.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRoleMenu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvRoleMenu.BackgroundColor = System.Drawing.Color.Snow;
            this.dgvRoleMenu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRoleMenu.DisplayRowNo = false;
            this.dgvRoleMenu.DisplayRowNoStyle = SelvaZa.Win.Controls.GridView.RowNoStyle.CustomColumn;
            this.dgvRoleMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRoleMenu.Location = new System.Drawing.Point(3, 61);
            this.dgvRoleMenu.MultiSelect = false;
            this.dgvRoleMenu.Name = "dgvRoleMenu";
            this.dgvRoleMenu.ReadOnly = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvRoleMenu.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRoleMenu.RowTemplate.Height = 23;
            this.dgvRoleMenu.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRoleMenu.Size = new System.Drawing.Size(719, 519);
            this.dgvRoleMenu.TabIndex = 28;
            this.dgvRoleMenu.UseControlStyle = true;
            // 
            // tsRoleMenu
            // 
            this.tsRoleMenu.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsRoleMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnRoleMneuAdd,
            this.tsBtnRoleMenuEdit,
            this.tsBtnRoleMenuDel,
            this.toolStripSeparator1,
            this.tsTxtMenuSearch,
            this.tsBtnSearch,
            this.tsBtnExit,
            this.toolStripSeparator2,
            this.tsBtnMenuAdSearch});
            this.tsRoleMenu.Location = new System.Drawing.Point(3, 22);
            this.tsRoleMenu.Name = "tsRoleMenu";
            this.tsRoleMenu.Size = new System.Drawing.Size(719, 39);
            this.tsRoleMenu.TabIndex = 27;
            this.tsRoleMenu.Text = "菜单工具栏";
            // 
            // tsBtnRoleMneuAdd
            // 
            this.tsBtnRoleMneuAdd.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleMneuAdd.Enabled = false;
            this.tsBtnRoleMneuAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleMneuAdd.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleMneuAdd.Image = global::SelvaZa.Win.Properties.Resources.add;
            this.tsBtnRoleMneuAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleMneuAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleMneuAdd.Name = "tsBtnRoleMneuAdd";
            this.tsBtnRoleMneuAdd.Size = new System.Drawing.Size(73, 36);
            this.tsBtnRoleMneuAdd.Text = "增加";
            this.tsBtnRoleMneuAdd.Click += new System.EventHandler(this.tsRoleMneuAdd_Click);
            // 
            // tsBtnRoleMenuEdit
            // 
            this.tsBtnRoleMenuEdit.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleMenuEdit.Enabled = false;
            this.tsBtnRoleMenuEdit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleMenuEdit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleMenuEdit.Image = global::SelvaZa.Win.Properties.Resources.edit;
            this.tsBtnRoleMenuEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleMenuEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleMenuEdit.Name = "tsBtnRoleMenuEdit";
            this.tsBtnRoleMenuEdit.Size = new System.Drawing.Size(73, 36);
            this.tsBtnRoleMenuEdit.Text = "编辑";
            this.tsBtnRoleMenuEdit.Click += new System.EventHandler(this.tsBtnRoleMenuEdit_Click);
            // 
            // tsBtnRoleMenuDel
            // 
            this.tsBtnRoleMenuDel.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnRoleMenuDel.Enabled = false;
            this.tsBtnRoleMenuDel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnRoleMenuDel.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnRoleMenuDel.Image = global::SelvaZa.Win.Properties.Resources.delete;
            this.tsBtnRoleMenuDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnRoleMenuDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRoleMenuDel.Name = "tsBtnRoleMenuDel";
            this.tsBtnRoleMenuDel.Size = new System.Drawing.Size(73, 36);
            this.tsBtnRoleMenuDel.Text = "删除";
            this.tsBtnRoleMenuDel.Click += new System.EventHandler(this.tsBtnRoleMenuDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsTxtMenuSearch
            // 
            this.tsTxtMenuSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsTxtMenuSearch.Margin = new System.Windows.Forms.Padding(5);
            this.tsTxtMenuSearch.Name = "tsTxtMenuSearch";
            this.tsTxtMenuSearch.Size = new System.Drawing.Size(120, 29);
            this.tsTxtMenuSearch.ToolTipText = "回车快速检索";
            this.tsTxtMenuSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsTxtMenuSearch_KeyDown);
            // 
            // tsBtnSearch
            // 
            this.tsBtnSearch.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnSearch.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnSearch.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnSearch.Image = global::SelvaZa.Win.Properties.Resources.search_32;
            this.tsBtnSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSearch.Name = "tsBtnSearch";
            this.tsBtnSearch.Size = new System.Drawing.Size(36, 36);
            this.tsBtnSearch.Click += new System.EventHandler(this.tsBtnSearch_Click);
            // 
            // tsBtnExit
            // 
            this.tsBtnExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsBtnExit.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnExit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnExit.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnExit.Image = global::SelvaZa.Win.Properties.Resources.exit;
            this.tsBtnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnExit.Name = "tsBtnExit";
            this.tsBtnExit.Size = new System.Drawing.Size(73, 36);
            this.tsBtnExit.Text = "退出";
            this.tsBtnExit.Click += new System.EventHandler(this.tsBtnExit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // tsBtnMenuAdSearch
            // 
            this.tsBtnMenuAdSearch.BackColor = System.Drawing.Color.Transparent;
            this.tsBtnMenuAdSearch.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsBtnMenuAdSearch.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.tsBtnMenuAdSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnMenuAdSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnMenuAdSearch.Name = "tsBtnMenuAdSearch";
            this.tsBtnMenuAdSearch.Size = new System.Drawing.Size(23, 36);
            this.tsBtnMenuAdSearch.ToolTipText = "高级搜索";
            // 
            // cmNodeOperate
            // 
            this.cmNodeOperate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuTreeAddSub,
            this.tsMenuTreeEdit,
            this.tsMenuTreeDel,
            this.tsMenuTreeSetTop});
            this.cmNodeOperate.Name = "cMenuTree";
            this.cmNodeOperate.Size = new System.Drawing.Size(137, 92);
            // 
            // tsMenuTreeAddSub
            // 
            this.tsMenuTreeAddSub.Name = "tsMenuTreeAddSub";
            this.tsMenuTreeAddSub.Size = new System.Drawing.Size(136, 22);
            this.tsMenuTreeAddSub.Text = "增加子级";
            this.tsMenuTreeAddSub.Click += new System.EventHandler(this.tsMenuTreeAddSub_Click);
            // 
            // tsMenuTreeEdit
            // 
            this.tsMenuTreeEdit.Name = "tsMenuTreeEdit";
            this.tsMenuTreeEdit.Size = new System.Drawing.Size(136, 22);
            this.tsMenuTreeEdit.Text = "编辑";
            this.tsMenuTreeEdit.Click += new System.EventHandler(this.tsMenuTreeEdit_Click);
            // 
            // tsMenuTreeDel
            // 
            this.tsMenuTreeDel.Name = "tsMenuTreeDel";
            this.tsMenuTreeDel.Size = new System.Drawing.Size(136, 22);
            this.tsMenuTreeDel.Text = "删除";
            this.tsMenuTreeDel.Click += new System.EventHandler(this.tsMenuTreeDel_Click);
            // 
            // tsMenuTreeSetTop
            // 
            this.tsMenuTreeSetTop.Name = "tsMenuTreeSetTop";
            this.tsMenuTreeSetTop.Size = new System.Drawing.Size(136, 22);
            this.tsMenuTreeSetTop.Text = "设置为顶级";
            this.tsMenuTreeSetTop.Click += new System.EventHandler(this.tsMenuTreeSetTop_Click);
            // 
            // FrmRoleMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1260, 583);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FrmRoleMenu";
            this.Text = "角色菜单维护";
            this.Load += new System.EventHandler(this.FrmRoleMenu_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRole)).EndInit();
            this.tsRole.ResumeLayout(false);
            this.tsRole.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tsTree.ResumeLayout(false);
            this.tsTree.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoleMenu)).EndInit();
            this.tsRoleMenu.ResumeLayout(false);
            this.tsRoleMenu.PerformLayout();
            this.cmNodeOperate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ToolStrip tsRole;
        public System.Windows.Forms.ToolStripButton tsBtnRoleAdd;
        public System.Windows.Forms.ToolStripButton tsBtnRoleEdit;
        public System.Windows.Forms.ToolStripButton tsBtnRoleDel;
        public System.Windows.Forms.ToolStripButton tsBtnRoleRefrash;
        private Controls.GridView dgvRole;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_RoleName;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ToolStrip tsTree;
        public System.Windows.Forms.ToolStripButton tsBtnTreeAddTop;
        public System.Windows.Forms.ToolStripButton tsBtnTreeRefrash;
        private Controls.TreeViewEx tvRoleMenu;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.ToolStrip tsRoleMenu;
        public System.Windows.Forms.ToolStripButton tsBtnRoleMneuAdd;
        public System.Windows.Forms.ToolStripButton tsBtnRoleMenuEdit;
        public System.Windows.Forms.ToolStripButton tsBtnRoleMenuDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripTextBox tsTxtMenuSearch;
        public System.Windows.Forms.ToolStripButton tsBtnSearch;
        public System.Windows.Forms.ToolStripButton tsBtnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripButton tsBtnMenuAdSearch;
        private Controls.GridView dgvRoleMenu;
        private System.Windows.Forms.ContextMenuStrip cmNodeOperate;
        private System.Windows.Forms.ToolStripMenuItem tsMenuTreeAddSub;
        private System.Windows.Forms.ToolStripMenuItem tsMenuTreeEdit;
        private System.Windows.Forms.ToolStripMenuItem tsMenuTreeDel;
        public System.Windows.Forms.ToolStripMenuItem tsMenuTreeSetTop;
        private System.Windows.Forms.ImageList imageList1;
    }
}
