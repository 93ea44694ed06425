namespace AccountManager
{
    partial class JiZhangView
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
            this.lblAccount = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.lblConsumeType = new System.Windows.Forms.Label();
            this.txtConsumeType = new System.Windows.Forms.TextBox();
            this.lblConsumeDate = new System.Windows.Forms.Label();
            this.dtpConsumeDate = new System.Windows.Forms.DateTimePicker();
            this.btnShouRu = new System.Windows.Forms.Button();
            this.btnZhiChu = new System.Windows.Forms.Button();
            this.lblConsumeName = new System.Windows.Forms.Label();
            this.txtConsumeName = new System.Windows.Forms.TextBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.col_ConsumeDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ConsumeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ConsumeTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_BalanceTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_AccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cboxList = new SelvaZa.Framework.WinCommon.Components.ComboxList();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(12, 19);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(41, 12);
            this.lblAccount.TabIndex = 0;
            this.lblAccount.Text = "账户：";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(77, 15);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(150, 21);
            this.txtAccount.TabIndex = 1;
            // 
            // lblConsumeType
            // 
            this.lblConsumeType.AutoSize = true;
            this.lblConsumeType.Location = new System.Drawing.Point(245, 19);
            this.lblConsumeType.Name = "lblConsumeType";
            this.lblConsumeType.Size = new System.Drawing.Size(65, 12);
            this.lblConsumeType.TabIndex = 2;
            this.lblConsumeType.Text = "账目类型：";
            // 
            // txtConsumeType
            // 
            this.txtConsumeType.Location = new System.Drawing.Point(316, 15);
            this.txtConsumeType.Name = "txtConsumeType";
            this.txtConsumeType.Size = new System.Drawing.Size(150, 21);
            this.txtConsumeType.TabIndex = 3;
            // 
            // lblConsumeDate
            // 
            this.lblConsumeDate.AutoSize = true;
            this.lblConsumeDate.Location = new System.Drawing.Point(484, 19);
            this.lblConsumeDate.Name = "lblConsumeDate";
            this.lblConsumeDate.Size = new System.Drawing.Size(41, 12);
            this.lblConsumeDate.TabIndex = 4;
            this.lblConsumeDate.Text = "日期：";
            // 
            // dtpConsumeDate
            // 
            this.dtpConsumeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpConsumeDate.Location = new System.Drawing.Point(531, 15);
            this.dtpConsumeDate.Name = "dtpConsumeDate";
            this.dtpConsumeDate.Size = new System.Drawing.Size(130, 21);
            this.dtpConsumeDate.TabIndex = 5;
            // 
            // lblConsumeName
            // 
            this.lblConsumeName.AutoSize = true;
            this.lblConsumeName.Location = new System.Drawing.Point(12, 49);
            this.lblConsumeName.Name = "lblConsumeName";
            this.lblConsumeName.Size = new System.Drawing.Size(41, 12);
            this.lblConsumeName.TabIndex = 6;
            this.lblConsumeName.Text = "名称：";
            // 
            // txtConsumeName
            // 
            this.txtConsumeName.Location = new System.Drawing.Point(77, 45);
            this.txtConsumeName.Name = "txtConsumeName";
            this.txtConsumeName.Size = new System.Drawing.Size(150, 21);
            this.txtConsumeName.TabIndex = 7;
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(245, 49);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(41, 12);
            this.lblAmount.TabIndex = 8;
            this.lblAmount.Text = "金额：";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(316, 45);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(150, 21);
            this.txtAmount.TabIndex = 9;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(484, 49);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(41, 12);
            this.lblRemark.TabIndex = 10;
            this.lblRemark.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(531, 45);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(130, 21);
            this.txtRemark.TabIndex = 11;
            // 
            // btnShouRu
            // 
            this.btnShouRu.Location = new System.Drawing.Point(680, 14);
            this.btnShouRu.Name = "btnShouRu";
            this.btnShouRu.Size = new System.Drawing.Size(75, 23);
            this.btnShouRu.TabIndex = 12;
            this.btnShouRu.Text = "收入";
            this.btnShouRu.UseVisualStyleBackColor = true;
            this.btnShouRu.Click += new System.EventHandler(this.btnShouRu_Click);
            // 
            // btnZhiChu
            // 
            this.btnZhiChu.Location = new System.Drawing.Point(680, 44);
            this.btnZhiChu.Name = "btnZhiChu";
            this.btnZhiChu.Size = new System.Drawing.Size(75, 23);
            this.btnZhiChu.TabIndex = 13;
            this.btnZhiChu.Text = "支出";
            this.btnZhiChu.UseVisualStyleBackColor = true;
            this.btnZhiChu.Click += new System.EventHandler(this.btnZhiChu_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_ConsumeDate,
            this.col_ConsumeName,
            this.col_ConsumeTypeName,
            this.col_BalanceTypeName,
            this.col_AccountName,
            this.col_Amount,
            this.col_Balance,
            this.col_Remark});
            this.dgv.Location = new System.Drawing.Point(12, 80);
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(796, 408);
            this.dgv.TabIndex = 14;
            // 
            // col_ConsumeDate
            // 
            this.col_ConsumeDate.DataPropertyName = "ConsumeDate";
            this.col_ConsumeDate.DefaultCellStyle.Format = "yyyy-MM-dd";
            this.col_ConsumeDate.HeaderText = "日期";
            this.col_ConsumeDate.Name = "col_ConsumeDate";
            this.col_ConsumeDate.ReadOnly = true;
            this.col_ConsumeDate.Width = 120;
            // 
            // col_ConsumeName
            // 
            this.col_ConsumeName.DataPropertyName = "ConsumeName";
            this.col_ConsumeName.HeaderText = "名称";
            this.col_ConsumeName.Name = "col_ConsumeName";
            this.col_ConsumeName.ReadOnly = true;
            this.col_ConsumeName.Width = 120;
            // 
            // col_ConsumeTypeName
            // 
            this.col_ConsumeTypeName.DataPropertyName = "ConsumeTypeName";
            this.col_ConsumeTypeName.HeaderText = "账目类型";
            this.col_ConsumeTypeName.Name = "col_ConsumeTypeName";
            this.col_ConsumeTypeName.ReadOnly = true;
            this.col_ConsumeTypeName.Width = 80;
            // 
            // col_BalanceTypeName
            // 
            this.col_BalanceTypeName.DataPropertyName = "BalanceTypeName";
            this.col_BalanceTypeName.HeaderText = "收支类别";
            this.col_BalanceTypeName.Name = "col_BalanceTypeName";
            this.col_BalanceTypeName.ReadOnly = true;
            this.col_BalanceTypeName.Width = 70;
            // 
            // col_AccountName
            // 
            this.col_AccountName.DataPropertyName = "AccountName";
            this.col_AccountName.HeaderText = "账户";
            this.col_AccountName.Name = "col_AccountName";
            this.col_AccountName.ReadOnly = true;
            this.col_AccountName.Width = 80;
            // 
            // col_Amount
            // 
            this.col_Amount.DataPropertyName = "Amount";
            this.col_Amount.HeaderText = "金额";
            this.col_Amount.Name = "col_Amount";
            this.col_Amount.ReadOnly = true;
            this.col_Amount.Width = 80;
            // 
            // col_Balance
            // 
            this.col_Balance.DataPropertyName = "Balance";
            this.col_Balance.HeaderText = "余额";
            this.col_Balance.Name = "col_Balance";
            this.col_Balance.ReadOnly = true;
            this.col_Balance.Width = 80;
            // 
            // col_Remark
            // 
            this.col_Remark.DataPropertyName = "Remark";
            this.col_Remark.HeaderText = "备注";
            this.col_Remark.Name = "col_Remark";
            this.col_Remark.ReadOnly = true;
            this.col_Remark.Width = 150;
            // 
            // JiZhangView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 500);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.lblRemark);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtConsumeName);
            this.Controls.Add(this.lblConsumeName);
            this.Controls.Add(this.btnZhiChu);
            this.Controls.Add(this.btnShouRu);
            this.Controls.Add(this.dtpConsumeDate);
            this.Controls.Add(this.lblConsumeDate);
            this.Controls.Add(this.txtConsumeType);
            this.Controls.Add(this.lblConsumeType);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.lblAccount);
            this.Name = "JiZhangView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "记账页面";
            this.Load += new System.EventHandler(this.JiZhangView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Label lblConsumeType;
        private System.Windows.Forms.TextBox txtConsumeType;
        private System.Windows.Forms.Label lblConsumeDate;
        private System.Windows.Forms.DateTimePicker dtpConsumeDate;
        private System.Windows.Forms.Button btnShouRu;
        private System.Windows.Forms.Button btnZhiChu;
        private System.Windows.Forms.Label lblConsumeName;
        private System.Windows.Forms.TextBox txtConsumeName;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label lblRemark;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ConsumeDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ConsumeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ConsumeTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_BalanceTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_AccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Remark;
        private SelvaZa.Framework.WinCommon.Components.ComboxList cboxList;
    }
}
