namespace SelvaZa.Win.MenuRole
{
    partial class FrmRoleEdit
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
            this.lblRoleName = new System.Windows.Forms.Label();
            this.txtRoleName = new SelvaZa.Win.Controls.EditText();
            this.SuspendLayout();
            // 
            // lblRoleName
            // 
            this.lblRoleName.Location = new System.Drawing.Point(10, 22);
            this.lblRoleName.Name = "lblRoleName";
            this.lblRoleName.Size = new System.Drawing.Size(90, 24);
            this.lblRoleName.Text = "角色名称";
            this.lblRoleName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRoleName
            // 
            this.dcm.SetDisplayMember(this.txtRoleName, "RoleName");
            this.txtRoleName.Location = new System.Drawing.Point(105, 20);
            this.txtRoleName.Name = "txtRoleName";
            this.txtRoleName.Size = new System.Drawing.Size(240, 27);
            this.txtRoleName.TabIndex = 0;
            // 
            // FrmRoleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 110);
            this.Controls.Add(this.lblRoleName);
            this.Controls.Add(this.txtRoleName);
            this.Name = "FrmRoleEdit";
            this.Text = "角色";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblRoleName;
        private SelvaZa.Win.Controls.EditText txtRoleName;
    }
}
