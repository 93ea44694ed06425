namespace SelvaZa.Win.ExtendGridView
{
    partial class FrmGridColumnEdit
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
            this.lblFormName = new System.Windows.Forms.Label();
            this.txtFormName = new SelvaZa.Win.Controls.EditText();
            this.lblDgvName = new System.Windows.Forms.Label();
            this.txtDgvName = new SelvaZa.Win.Controls.EditText();
            this.lblColumnName = new System.Windows.Forms.Label();
            this.txtColumnName = new SelvaZa.Win.Controls.EditText();
            this.lblColumnTitle = new System.Windows.Forms.Label();
            this.txtColumnTitle = new SelvaZa.Win.Controls.EditText();
            this.lblColumnIndex = new System.Windows.Forms.Label();
            this.txtColumnIndex = new SelvaZa.Win.Controls.EditText();
            this.lblColumnWidth = new System.Windows.Forms.Label();
            this.txtColumnWidth = new SelvaZa.Win.Controls.EditText();
            this.lblColumnType = new System.Windows.Forms.Label();
            this.txtColumnType = new SelvaZa.Win.Controls.EditText();
            this.lblDataType = new System.Windows.Forms.Label();
            this.txtDataType = new SelvaZa.Win.Controls.EditText();
            this.lblAlignment = new System.Windows.Forms.Label();
            this.txtAlignment = new SelvaZa.Win.Controls.EditText();
            this.lblAutoSizeMode = new System.Windows.Forms.Label();
            this.txtAutoSizeMode = new SelvaZa.Win.Controls.EditText();
            this.lblFormatStr = new System.Windows.Forms.Label();
            this.txtFormatStr = new SelvaZa.Win.Controls.EditText();
            this.chkIsVisible = new SelvaZa.Win.Controls.EditCheckBox();
            this.chkIsReadOnly = new SelvaZa.Win.Controls.EditCheckBox();
            this.chkIsAdSearch = new SelvaZa.Win.Controls.EditCheckBox();
            this.SuspendLayout();
            // 
            // lblFormName
            // 
            this.lblFormName.Location = new System.Drawing.Point(10, 17);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Size = new System.Drawing.Size(90, 24);
            this.lblFormName.Text = "窗体名称";
            this.lblFormName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFormName
            // 
            this.dcm.SetDisplayMember(this.txtFormName, "FormName");
            this.txtFormName.Location = new System.Drawing.Point(105, 15);
            this.txtFormName.Name = "txtFormName";
            this.txtFormName.Size = new System.Drawing.Size(160, 27);
            this.txtFormName.TabIndex = 0;
            // 
            // lblDgvName
            // 
            this.lblDgvName.Location = new System.Drawing.Point(280, 17);
            this.lblDgvName.Name = "lblDgvName";
            this.lblDgvName.Size = new System.Drawing.Size(90, 24);
            this.lblDgvName.Text = "表格名称";
            this.lblDgvName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDgvName
            // 
            this.dcm.SetDisplayMember(this.txtDgvName, "DgvName");
            this.txtDgvName.Location = new System.Drawing.Point(375, 15);
            this.txtDgvName.Name = "txtDgvName";
            this.txtDgvName.Size = new System.Drawing.Size(160, 27);
            this.txtDgvName.TabIndex = 1;
            // 
            // lblColumnName
            // 
            this.lblColumnName.Location = new System.Drawing.Point(10, 52);
            this.lblColumnName.Name = "lblColumnName";
            this.lblColumnName.Size = new System.Drawing.Size(90, 24);
            this.lblColumnName.Text = "列名";
            this.lblColumnName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtColumnName
            // 
            this.dcm.SetDisplayMember(this.txtColumnName, "ColumnName");
            this.txtColumnName.Location = new System.Drawing.Point(105, 50);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new System.Drawing.Size(160, 27);
            this.txtColumnName.TabIndex = 2;
            // 
            // lblColumnTitle
            // 
            this.lblColumnTitle.Location = new System.Drawing.Point(280, 52);
            this.lblColumnTitle.Name = "lblColumnTitle";
            this.lblColumnTitle.Size = new System.Drawing.Size(90, 24);
            this.lblColumnTitle.Text = "标题";
            this.lblColumnTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtColumnTitle
            // 
            this.dcm.SetDisplayMember(this.txtColumnTitle, "ColumnTitle");
            this.txtColumnTitle.Location = new System.Drawing.Point(375, 50);
            this.txtColumnTitle.Name = "txtColumnTitle";
            this.txtColumnTitle.Size = new System.Drawing.Size(160, 27);
            this.txtColumnTitle.TabIndex = 3;
            // 
            // lblColumnIndex
            // 
            this.lblColumnIndex.Location = new System.Drawing.Point(10, 87);
            this.lblColumnIndex.Name = "lblColumnIndex";
            this.lblColumnIndex.Size = new System.Drawing.Size(90, 24);
            this.lblColumnIndex.Text = "序号";
            this.lblColumnIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtColumnIndex
            // 
            this.dcm.SetDisplayMember(this.txtColumnIndex, "ColumnIndex");
            this.txtColumnIndex.Location = new System.Drawing.Point(105, 85);
            this.txtColumnIndex.Name = "txtColumnIndex";
            this.txtColumnIndex.Size = new System.Drawing.Size(160, 27);
            this.txtColumnIndex.TabIndex = 4;
            // 
            // lblColumnWidth
            // 
            this.lblColumnWidth.Location = new System.Drawing.Point(280, 87);
            this.lblColumnWidth.Name = "lblColumnWidth";
            this.lblColumnWidth.Size = new System.Drawing.Size(90, 24);
            this.lblColumnWidth.Text = "宽度";
            this.lblColumnWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtColumnWidth
            // 
            this.dcm.SetDisplayMember(this.txtColumnWidth, "ColumnWidth");
            this.txtColumnWidth.Location = new System.Drawing.Point(375, 85);
            this.txtColumnWidth.Name = "txtColumnWidth";
            this.txtColumnWidth.Size = new System.Drawing.Size(160, 27);
            this.txtColumnWidth.TabIndex = 5;
            // 
            // lblColumnType
            // 
            this.lblColumnType.Location = new System.Drawing.Point(10, 122);
            this.lblColumnType.Name = "lblColumnType";
            this.lblColumnType.Size = new System.Drawing.Size(90, 24);
            this.lblColumnType.Text = "列类型";
            this.lblColumnType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtColumnType
            // 
            this.dcm.SetDisplayMember(this.txtColumnType, "ColumnType");
            this.txtColumnType.Location = new System.Drawing.Point(105, 120);
            this.txtColumnType.Name = "txtColumnType";
            this.txtColumnType.Size = new System.Drawing.Size(160, 27);
            this.txtColumnType.TabIndex = 6;
            // 
            // lblDataType
            // 
            this.lblDataType.Location = new System.Drawing.Point(280, 122);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(90, 24);
            this.lblDataType.Text = "数据类型";
            this.lblDataType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDataType
            // 
            this.dcm.SetDisplayMember(this.txtDataType, "DataType");
            this.txtDataType.Location = new System.Drawing.Point(375, 120);
            this.txtDataType.Name = "txtDataType";
            this.txtDataType.Size = new System.Drawing.Size(160, 27);
            this.txtDataType.TabIndex = 7;
            // 
            // lblAlignment
            // 
            this.lblAlignment.Location = new System.Drawing.Point(10, 157);
            this.lblAlignment.Name = "lblAlignment";
            this.lblAlignment.Size = new System.Drawing.Size(90, 24);
            this.lblAlignment.Text = "对齐";
            this.lblAlignment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAlignment
            // 
            this.dcm.SetDisplayMember(this.txtAlignment, "Alignment");
            this.txtAlignment.Location = new System.Drawing.Point(105, 155);
            this.txtAlignment.Name = "txtAlignment";
            this.txtAlignment.Size = new System.Drawing.Size(160, 27);
            this.txtAlignment.TabIndex = 8;
            // 
            // lblAutoSizeMode
            // 
            this.lblAutoSizeMode.Location = new System.Drawing.Point(280, 157);
            this.lblAutoSizeMode.Name = "lblAutoSizeMode";
            this.lblAutoSizeMode.Size = new System.Drawing.Size(90, 24);
            this.lblAutoSizeMode.Text = "自动宽度";
            this.lblAutoSizeMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAutoSizeMode
            // 
            this.dcm.SetDisplayMember(this.txtAutoSizeMode, "AutoSizeMode");
            this.txtAutoSizeMode.Location = new System.Drawing.Point(375, 155);
            this.txtAutoSizeMode.Name = "txtAutoSizeMode";
            this.txtAutoSizeMode.Size = new System.Drawing.Size(160, 27);
            this.txtAutoSizeMode.TabIndex = 9;
            // 
            // lblFormatStr
            // 
            this.lblFormatStr.Location = new System.Drawing.Point(10, 192);
            this.lblFormatStr.Name = "lblFormatStr";
            this.lblFormatStr.Size = new System.Drawing.Size(90, 24);
            this.lblFormatStr.Text = "格式";
            this.lblFormatStr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFormatStr
            // 
            this.dcm.SetDisplayMember(this.txtFormatStr, "FormatStr");
            this.txtFormatStr.Location = new System.Drawing.Point(105, 190);
            this.txtFormatStr.Name = "txtFormatStr";
            this.txtFormatStr.Size = new System.Drawing.Size(160, 27);
            this.txtFormatStr.TabIndex = 10;
            // 
            // chkIsVisible
            // 
            this.chkIsVisible.Text = "显示";
            this.dcm.SetDisplayMember(this.chkIsVisible, "IsVisible");
            this.chkIsVisible.Location = new System.Drawing.Point(105, 225);
            this.chkIsVisible.Name = "chkIsVisible";
            this.chkIsVisible.Size = new System.Drawing.Size(80, 27);
            this.chkIsVisible.TabIndex = 11;
            // 
            // chkIsReadOnly
            // 
            this.chkIsReadOnly.Text = "只读";
            this.dcm.SetDisplayMember(this.chkIsReadOnly, "IsReadOnly");
            this.chkIsReadOnly.Location = new System.Drawing.Point(195, 225);
            this.chkIsReadOnly.Name = "chkIsReadOnly";
            this.chkIsReadOnly.Size = new System.Drawing.Size(80, 27);
            this.chkIsReadOnly.TabIndex = 12;
            // 
            // chkIsAdSearch
            // 
            this.chkIsAdSearch.Text = "可搜索";
            this.dcm.SetDisplayMember(this.chkIsAdSearch, "IsAdSearch");
            this.chkIsAdSearch.Location = new System.Drawing.Point(285, 225);
            this.chkIsAdSearch.Name = "chkIsAdSearch";
            this.chkIsAdSearch.Size = new System.Drawing.Size(100, 27);
            this.chkIsAdSearch.TabIndex = 13;
            // 
            // FrmGridColumnEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 310);
            this.Controls.Add(this.chkIsAdSearch);
            this.Controls.Add(this.chkIsReadOnly);
            this.Controls.Add(this.chkIsVisible);
            this.Controls.Add(this.lblFormatStr);
            this.Controls.Add(this.txtFormatStr);
            this.Controls.Add(this.lblAutoSizeMode);
            this.Controls.Add(this.txtAutoSizeMode);
            this.Controls.Add(this.lblAlignment);
            this.Controls.Add(this.txtAlignment);
            this.Controls.Add(this.lblDataType);
            this.Controls.Add(this.txtDataType);
            this.Controls.Add(this.lblColumnType);
            this.Controls.Add(this.txtColumnType);
            this.Controls.Add(this.lblColumnWidth);
            this.Controls.Add(this.txtColumnWidth);
            this.Controls.Add(this.lblColumnIndex);
            this.Controls.Add(this.txtColumnIndex);
            this.Controls.Add(this.lblColumnTitle);
            this.Controls.Add(this.txtColumnTitle);
            this.Controls.Add(this.lblColumnName);
            this.Controls.Add(this.txtColumnName);
            this.Controls.Add(this.lblDgvName);
            this.Controls.Add(this.txtDgvName);
            this.Controls.Add(this.lblFormName);
            this.Controls.Add(this.txtFormName);
            this.Name = "FrmGridColumnEdit";
            this.Text = "表格列";
            this.Load += new System.EventHandler(this.FrmGridColumnEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFormName;
        private SelvaZa.Win.Controls.EditText txtFormName;
        private System.Windows.Forms.Label lblDgvName;
        private SelvaZa.Win.Controls.EditText txtDgvName;
        private System.Windows.Forms.Label lblColumnName;
        private SelvaZa.Win.Controls.EditText txtColumnName;
        private System.Windows.Forms.Label lblColumnTitle;
        private SelvaZa.Win.Controls.EditText txtColumnTitle;
        private System.Windows.Forms.Label lblColumnIndex;
        private SelvaZa.Win.Controls.EditText txtColumnIndex;
        private System.Windows.Forms.Label lblColumnWidth;
        private SelvaZa.Win.Controls.EditText txtColumnWidth;
        private System.Windows.Forms.Label lblColumnType;
        private SelvaZa.Win.Controls.EditText txtColumnType;
        private System.Windows.Forms.Label lblDataType;
        private SelvaZa.Win.Controls.EditText txtDataType;
        private System.Windows.Forms.Label lblAlignment;
        private SelvaZa.Win.Controls.EditText txtAlignment;
        private System.Windows.Forms.Label lblAutoSizeMode;
        private SelvaZa.Win.Controls.EditText txtAutoSizeMode;
        private System.Windows.Forms.Label lblFormatStr;
        private SelvaZa.Win.Controls.EditText txtFormatStr;
        private SelvaZa.Win.Controls.EditCheckBox chkIsVisible;
        private SelvaZa.Win.Controls.EditCheckBox chkIsReadOnly;
        private SelvaZa.Win.Controls.EditCheckBox chkIsAdSearch;
    }
}
