/*
 * Main window for the server's update files, which it reaches through the ConfigServer web
 * service. Refresh fetches the file records and binds them to the grid. Publish lets the user pick
 * files in FrmReleaseFiles, then passes them to FrmUploadStatus together with the pack size and
 * the UpLoadFile delegate. Delete sends the Ids of the selected rows. After a successful upload or
 * delete, the grid is reloaded by calling the refresh handler directly. The service object is
 * created in Load, so the toolbar handlers depend on Load having run first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace AutoUpdateConfig
{
    public class FrmConfig : System.Windows.Forms.Form
    {
        #region 控件声明
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnRefreshData;
        private ToolStripButton tsbtnSelectFiles;
        private DataGridView dgv;
        private ToolStripButton tsbtnDelete;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 单次拆分上传最大字节长度
        /// </summary>
        private int _BuffLength = 1024 * 100;
        private DataGridViewTextBoxColumn col_Id;
        private DataGridViewTextBoxColumn col_FileName;
        private DataGridViewTextBoxColumn col_RelativePath;
        private DataGridViewTextBoxColumn col_FileVersion;
        private DataGridViewTextBoxColumn col_AssemblyVersion;
        private DataGridViewTextBoxColumn col_FileLength;
        private DataGridViewTextBoxColumn col_AddTime;
        private DataGridViewTextBoxColumn col_LastTime;
        private DataGridViewTextBoxColumn col_FileLastTime;
        private DataGridViewTextBoxColumn col_IsDel;
        /// <summary>
        /// 服务端对象
        /// </summary>
        private WebReference.ConfigServer _SerObj;

        #endregion

        public FrmConfig()
        {
            InitializeComponent();

            // Set for FrmUploadStatus, whose worker threads change its controls through Invoke. This
            // static switch affects every form in the process.
            Control.CheckForIllegalCrossThreadCalls = false;    //表示C#检查线程是否安全
        }

        /// <summary>
        /// 真实上传文件的方法体
        /// </summary>
        /// <param name="uploadModel"></param>
        private void UpLoadFile(WebReference.UploadFileModel uploadModel)
        {
            // This runs on FrmUploadStatus's background thread, once per pack, and blocks until
            // the web call returns; an exception thrown here is caught per pack in
            // UploadThreadFun.
            this._SerObj.UploadFile(uploadModel);
        }

        /// <summary>
        /// 当窗口加载完毕
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            //初始化服务对象
            this._SerObj = new AutoUpdateConfig.WebReference.ConfigServer();
            // Only the designer columns are shown, and each one finds its value through its
            // DataPropertyName on TFileInfo.
            dgv.AutoGenerateColumns = false;//禁止DataGridView自动生成列
        }

        private void tsbtnRefreshData_Click(object sender, EventArgs e)
        {
            WebReference.TFileInfo[] lis = this._SerObj.GetFileInfo();

            // Assigning a new array replaces every row, so each refresh shows only what the server
            // just returned.
            dgv.DataSource = lis;
        }

        /// <summary>
        /// 选择要上传的文件
        /// </summary>
        private void tsbtnSelectFiles_Click(object sender, EventArgs e)
        {
            // The using statement wraps the whole if, so the picker is disposed only after its
            // RootPath and UploadFileList have been read.
            using (FrmReleaseFiles frm = new FrmReleaseFiles())
            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<WebReference.UploadFileModel> fileList = frm.UploadFileList;
                if (fileList == null || fileList.Count == 0)
                {
                    MessageBox.Show("没有选中的文件!");
                    return;
                }

                // Button2 is the default button, so pressing Enter cancels the publish rather than
                // starting it.
                if (MessageBox.Show(string.Format("共选中{0}个文件,确实要发布吗?", fileList.Count), "发布确认",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                {
                    UploadParam up = new UploadParam();
                    // The pack size here is 102400 bytes, so a 250000-byte file is sent as 2 full
                    // packs plus a 45200-byte last pack.
                    up.BuffLength = this._BuffLength;
                    up.RootPath = frm.RootPath;
                    up.UploadFileFun = new UploadFileHandle(this.UpLoadFile);
                    up.UploadFileList = fileList;

                    FrmUploadStatus frmLoad = new FrmUploadStatus(up);
                    // OK comes back only when the progress bar reaches its total or there was
                    // nothing to send; after a failed pack the user closes the form, which gives
                    // no completion message and no refresh.
                    if (frmLoad.ShowDialog() == DialogResult.OK)
                    {
                        MessageBox.Show("上传完成!");
                        this.tsbtnRefreshData_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// 删除来自数据库中的文件
        /// </summary>
        private void tsbtnDelete_Click(object sender, EventArgs e)
        {
            if (dgv.SelectedRows.Count == 0)
            {
                MessageBox.Show("没有选中任何项!");
            }
            else
            {
                int count = dgv.SelectedRows.Count;
                if (MessageBox.Show(string.Format("一共选中{0}条记录,确实要删除吗?", count), "删除确认",
                         MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                {
                    int[] idList = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Cells[0] is col_Id, the first column added to the grid, so each selected
                        // row supplies its record Id.
                        idList[i] = Convert.ToInt32(dgv.SelectedRows[i].Cells[0].Value);
                    }
                    this._SerObj.DeleteFile(idList);
                    MessageBox.Show("删除完成!");
                    this.tsbtnRefreshData_Click(sender, e);
                }
            }
        }

        #region  窗体设计器构造代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfig));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnRefreshData = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.col_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_RelativePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_FileVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_AssemblyVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_FileLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_AddTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_LastTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_FileLastTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_IsDel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnRefreshData,
            this.tsbtnSelectFiles,
            this.tsbtnDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(964, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnRefreshData
            // 
            this.tsbtnRefreshData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnRefreshData.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRefreshData.Image")));
            this.tsbtnRefreshData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRefreshData.Name = "tsbtnRefreshData";
            this.tsbtnRefreshData.Size = new System.Drawing.Size(36, 22);
            this.tsbtnRefreshData.Text = "刷新";
            this.tsbtnRefreshData.Click += new System.EventHandler(this.tsbtnRefreshData_Click);
            // 
            // tsbtnSelectFiles
            // 
            this.tsbtnSelectFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSelectFiles.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSelectFiles.Image")));
            this.tsbtnSelectFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelectFiles.Name = "tsbtnSelectFiles";
            this.tsbtnSelectFiles.Size = new System.Drawing.Size(36, 22);
            this.tsbtnSelectFiles.Text = "发布";
            this.tsbtnSelectFiles.Click += new System.EventHandler(this.tsbtnSelectFiles_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(36, 22);
            this.tsbtnDelete.Text = "删除";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv.BackgroundColor = System.Drawing.Color.BlanchedAlmond;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Id,
            this.col_FileName,
            this.col_RelativePath,
            this.col_FileVersion,
            this.col_AssemblyVersion,
            this.col_FileLength,
            this.col_AddTime,
            this.col_LastTime,
            this.col_FileLastTime,
            this.col_IsDel});
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(0, 25);
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(964, 426);
            this.dgv.TabIndex = 8;
            // 
            // col_Id
            // 
            this.col_Id.DataPropertyName = "Id";
            this.col_Id.HeaderText = "Id";
            this.col_Id.Name = "col_Id";
            this.col_Id.ReadOnly = true;
            this.col_Id.Width = 42;
            // 
            // col_FileName
            // 
            this.col_FileName.DataPropertyName = "FileName";
            this.col_FileName.HeaderText = "文件名";
            this.col_FileName.Name = "col_FileName";
            this.col_FileName.ReadOnly = true;
            this.col_FileName.Width = 66;
            // 
            // col_RelativePath
            // 
            this.col_RelativePath.DataPropertyName = "RelativePath";
            this.col_RelativePath.HeaderText = "相对路径";
            this.col_RelativePath.Name = "col_RelativePath";
            this.col_RelativePath.ReadOnly = true;
            this.col_RelativePath.Width = 78;
            // 
            // col_FileVersion
            // 
            this.col_FileVersion.DataPropertyName = "FileVersion";
            this.col_FileVersion.HeaderText = "文件版本";
            this.col_FileVersion.Name = "col_FileVersion";
            this.col_FileVersion.ReadOnly = true;
            this.col_FileVersion.Width = 78;
            // 
            // col_AssemblyVersion
            // 
            this.col_AssemblyVersion.DataPropertyName = "AssemblyVersion";
            this.col_AssemblyVersion.HeaderText = "程序集版本";
            this.col_AssemblyVersion.Name = "col_AssemblyVersion";
            this.col_AssemblyVersion.ReadOnly = true;
            this.col_AssemblyVersion.Width = 90;
            // 
            // col_FileLength
            // 
            this.col_FileLength.DataPropertyName = "FileLength";
            this.col_FileLength.HeaderText = "文件大小";
            this.col_FileLength.Name = "col_FileLength";
            this.col_FileLength.ReadOnly = true;
            this.col_FileLength.Width = 78;
            // 
            // col_AddTime
            // 
            this.col_AddTime.DataPropertyName = "AddTime";
            this.col_AddTime.HeaderText = "添加时间";
            this.col_AddTime.Name = "col_AddTime";
            this.col_AddTime.ReadOnly = true;
            this.col_AddTime.Width = 78;
            // 
            // col_LastTime
            // 
            this.col_LastTime.DataPropertyName = "LastTime";
            this.col_LastTime.HeaderText = "更新时间";
            this.col_LastTime.Name = "col_LastTime";
            this.col_LastTime.ReadOnly = true;
            this.col_LastTime.Width = 78;
            // 
            // col_FileLastTime
            // 
            this.col_FileLastTime.DataPropertyName = "FileLastTime";
            this.col_FileLastTime.HeaderText = "文件修改时间";
            this.col_FileLastTime.Name = "col_FileLastTime";
            this.col_FileLastTime.ReadOnly = true;
            this.col_FileLastTime.Width = 102;
            // 
            // col_IsDel
            // 
            this.col_IsDel.DataPropertyName = "IsDel";
            this.col_IsDel.HeaderText = "是否删除";
            this.col_IsDel.Name = "col_IsDel";
            this.col_IsDel.ReadOnly = true;
            this.col_IsDel.Width = 78;
            // 
            // FrmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 451);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动更新配置";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
