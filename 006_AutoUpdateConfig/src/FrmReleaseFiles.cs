/*
 * Lets the user pick a root folder, either by browsing or by typing it and pressing Enter. It
 * lists every file beneath it with all boxes checked, and on OK turns the checked entries into
 * UploadFileModel items. _FileList and the list box items are filled in the same order, so a
 * checked index points straight at a full path. The caller reads RootPath and UploadFileList after
 * the dialog returns OK; UploadFileList stays null until OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace AutoUpdateConfig
{
    /// <summary>
    /// 选择要发布的文件：选定发布根目录，列出其下全部文件，返回勾选的文件
    /// </summary>
    public class FrmReleaseFiles : System.Windows.Forms.Form
    {
        #region 控件声明
        private Label lblRootPath;
        private TextBox txtRootPath;
        private Button btnBrowse;
        private CheckedListBox clbFiles;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 列表中各文件的完整路径，与 clbFiles 的项一一对应
        /// </summary>
        private List<string> _FileList = new List<string>();
        private string _RootPath;
        private List<WebReference.UploadFileModel> _UploadFileList;
        #endregion

        public FrmReleaseFiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 发布文件的根目录（列出文件时的目录）
        /// </summary>
        public string RootPath
        {
            get { return _RootPath; }
        }

        /// <summary>
        /// 勾选的文件：RelativePath 为文件所在目录，FileName 为文件名
        /// </summary>
        public List<WebReference.UploadFileModel> UploadFileList
        {
            get { return _UploadFileList; }
        }

        /// <summary>
        /// 列出根目录下(含子目录)的全部文件，默认全部勾选
        /// </summary>
        private void LoadFiles()
        {
            DirectoryInfo dir = new DirectoryInfo(txtRootPath.Text.Trim());
            // A missing folder leaves the previous list, _RootPath and check marks untouched.
            if (!dir.Exists)
            {
                MessageBox.Show("目录不存在!");
                return;
            }
            //去掉末尾的分隔符，FrmUploadStatus 从文件目录中去掉根目录得到相对路径
            _RootPath = dir.Parent == null ? dir.FullName : dir.FullName.TrimEnd('\\', '/');
            _FileList = new List<string>(Directory.GetFiles(_RootPath, "*", SearchOption.AllDirectories));
            // Sorting happens before the items are added, which keeps _FileList indexes aligned
            // with the list box.
            _FileList.Sort(StringComparer.OrdinalIgnoreCase);

            clbFiles.BeginUpdate();
            clbFiles.Items.Clear();
            foreach (string file in _FileList)
            {
                // Shows the path below the root: with root D:\pub, the file D:\pub\x\a.dll gives
                // \x\a.dll, trimmed to x\a.dll.
                clbFiles.Items.Add(file.Substring(_RootPath.Length).TrimStart('\\', '/'), true);
            }
            clbFiles.EndUpdate();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = txtRootPath.Text;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    txtRootPath.Text = fbd.SelectedPath;
                    LoadFiles();
                }
            }
        }

        private void txtRootPath_KeyDown(object sender, KeyEventArgs e)
        {
            //输入目录后回车列出文件
            if (e.KeyCode == Keys.Enter)
            {
                LoadFiles();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _UploadFileList = new List<WebReference.UploadFileModel>();
            foreach (int index in clbFiles.CheckedIndices)
            {
                WebReference.UploadFileModel upModel = new WebReference.UploadFileModel();
                // GetDirectoryName yields the full folder, for example D:\pub\x, not a path
                // relative to RootPath.
                upModel.RelativePath = Path.GetDirectoryName(_FileList[index]);
                upModel.FileName = Path.GetFileName(_FileList[index]);
                _UploadFileList.Add(upModel);
            }
            // btnOK has no DialogResult of its own, so setting it here closes the modal dialog.
            // With no files checked it still returns OK, with an empty list.
            this.DialogResult = DialogResult.OK;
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
            this.lblRootPath = new System.Windows.Forms.Label();
            this.txtRootPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.clbFiles = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRootPath
            // 
            this.lblRootPath.AutoSize = true;
            this.lblRootPath.Location = new System.Drawing.Point(12, 15);
            this.lblRootPath.Name = "lblRootPath";
            this.lblRootPath.Size = new System.Drawing.Size(65, 12);
            this.lblRootPath.TabIndex = 0;
            this.lblRootPath.Text = "发布根目录";
            // 
            // txtRootPath
            // 
            this.txtRootPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRootPath.Location = new System.Drawing.Point(83, 12);
            this.txtRootPath.Name = "txtRootPath";
            this.txtRootPath.Size = new System.Drawing.Size(400, 21);
            this.txtRootPath.TabIndex = 1;
            this.txtRootPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRootPath_KeyDown);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(489, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // clbFiles
            // 
            this.clbFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.clbFiles.CheckOnClick = true;
            this.clbFiles.Location = new System.Drawing.Point(12, 39);
            this.clbFiles.Name = "clbFiles";
            this.clbFiles.Size = new System.Drawing.Size(552, 324);
            this.clbFiles.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(408, 372);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(489, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            // 
            // FrmReleaseFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(576, 407);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.clbFiles);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtRootPath);
            this.Controls.Add(this.lblRootPath);
            this.Name = "FrmReleaseFiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择发布文件";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
