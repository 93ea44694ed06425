namespace SelvaZa.Win.MenuRole
{
    partial class FrmRoleMenuEdit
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
            this.lblPCaption = new System.Windows.Forms.Label();
            this.txtPCaption = new SelvaZa.Win.Controls.EditText();
            this.lblRoleName = new System.Windows.Forms.Label();
            this.txtRoleName = new SelvaZa.Win.Controls.EditText();
            this.lblMenuCaption = new System.Windows.Forms.Label();
            this.txtMenuCaption = new SelvaZa.Win.Controls.EditText();
            this.lblMenuName = new System.Windows.Forms.Label();
            this.txtMenuName = new SelvaZa.Win.Controls.EditText();
            this.lblControlRights = new System.Windows.Forms.Label();
            this.txtControlRights = new SelvaZa.Win.Controls.EditText();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtOrderNo = new SelvaZa.Win.Controls.EditText();
            this.lblToolBarCaption = new System.Windows.Forms.Label();
            this.txtToolBarCaption = new SelvaZa.Win.Controls.EditText();
            this.lblToolBarOrderNo = new System.Windows.Forms.Label();
            this.txtToolBarOrderNo = new SelvaZa.Win.Controls.EditText();
            this.chkIsModalForm = new SelvaZa.Win.Controls.EditCheckBox();
            this.chkToolBarVisible = new SelvaZa.Win.Controls.EditCheckBox();
            this.tvMenu = new SelvaZa.Win.Controls.TreeViewEx();
            this.SuspendLayout();
            // 
            // lblPCaption
            // 
            this.lblPCaption.Location = new System.Drawing.Point(240, 14);
            this.lblPCaption.Name = "lblPCaption";
            this.lblPCaption.Size = new System.Drawing.Size(90, 24);
            this.lblPCaption.Text = "上级分类";
            this.lblPCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPCaption
            // 
            this.dcm.SetDisplayMember(this.txtPCaption, "PCaption");
            this.txtPCaption.Location = new System.Drawing.Point(335, 12);
            this.txtPCaption.Name = "txtPCaption";
            this.txtPCaption.ReadOnly = true;
            this.txtPCaption.Size = new System.Drawing.Size(260, 27);
            this.txtPCaption.TabIndex = 0;
            // 
            // lblRoleName
            // 
            this.lblRoleName.Location = new System.Drawing.Point(240, 47);
            this.lblRoleName.Name = "lblRoleName";
            this.lblRoleName.Size = new System.Drawing.Size(90, 24);
            this.lblRoleName.Text = "角色";
            this.lblRoleName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRoleName
            // 
            this.dcm.SetDisplayMember(this.txtRoleName, "RoleName");
            this.txtRoleName.Location = new System.Drawing.Point(335, 45);
            this.txtRoleName.Name = "txtRoleName";
            this.txtRoleName.ReadOnly = true;
            this.txtRoleName.Size = new System.Drawing.Size(260, 27);
            this.txtRoleName.TabIndex = 1;
            // 
            // lblMenuCaption
            // 
            this.lblMenuCaption.Location = new System.Drawing.Point(240, 80);
            this.lblMenuCaption.Name = "lblMenuCaption";
            this.lblMenuCaption.Size = new System.Drawing.Size(90, 24);
            this.lblMenuCaption.Text = "菜单标题";
            this.lblMenuCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMenuCaption
            // 
            this.dcm.SetDisplayMember(this.txtMenuCaption, "MenuCaption");
            this.dcm.SetValueMember(this.txtMenuCaption, "MenuId");
            this.txtMenuCaption.Location = new System.Drawing.Point(335, 78);
            this.txtMenuCaption.Name = "txtMenuCaption";
            this.txtMenuCaption.Size = new System.Drawing.Size(260, 27);
            this.txtMenuCaption.TabIndex = 2;
            // 
            // lblMenuName
            // 
            this.lblMenuName.Location = new System.Drawing.Point(240, 113);
            this.lblMenuName.Name = "lblMenuName";
            this.lblMenuName.Size = new System.Drawing.Size(90, 24);
            this.lblMenuName.Text = "窗体名称";
            this.lblMenuName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMenuName
            // 
            this.dcm.SetDisplayMember(this.txtMenuName, "MenuName");
            this.txtMenuName.Location = new System.Drawing.Point(335, 111);
            this.txtMenuName.Name = "txtMenuName";
            this.txtMenuName.Size = new System.Drawing.Size(260, 27);
            this.txtMenuName.TabIndex = 3;
            // 
            // lblControlRights
            // 
            this.lblControlRights.Location = new System.Drawing.Point(240, 146);
            this.lblControlRights.Name = "lblControlRights";
            this.lblControlRights.Size = new System.Drawing.Size(90, 24);
            this.lblControlRights.Text = "权限参数";
            this.lblControlRights.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtControlRights
            // 
            this.dcm.SetDisplayMember(this.txtControlRights, "ControlRights");
            this.txtControlRights.Location = new System.Drawing.Point(335, 144);
            this.txtControlRights.Name = "txtControlRights";
            this.txtControlRights.Size = new System.Drawing.Size(260, 27);
            this.txtControlRights.TabIndex = 4;
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.Location = new System.Drawing.Point(240, 179);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(90, 24);
            this.lblOrderNo.Text = "序号";
            this.lblOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrderNo
            // 
            this.dcm.SetDisplayMember(this.txtOrderNo, "OrderNo");
            this.txtOrderNo.Location = new System.Drawing.Point(335, 177);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(260, 27);
            this.txtOrderNo.TabIndex = 5;
            // 
            // lblToolBarCaption
            // 
            this.lblToolBarCaption.Location = new System.Drawing.Point(240, 212);
            this.lblToolBarCaption.Name = "lblToolBarCaption";
            this.lblToolBarCaption.Size = new System.Drawing.Size(90, 24);
            this.lblToolBarCaption.Text = "工具栏标题";
            this.lblToolBarCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtToolBarCaption
            // 
            this.dcm.SetDisplayMember(this.txtToolBarCaption, "ToolBarCaption");
            this.txtToolBarCaption.Location = new System.Drawing.Point(335, 210);
            this.txtToolBarCaption.Name = "txtToolBarCaption";
            this.txtToolBarCaption.Size = new System.Drawing.Size(260, 27);
            this.txtToolBarCaption.TabIndex = 6;
            // 
            // lblToolBarOrderNo
            // 
            this.lblToolBarOrderNo.Location = new System.Drawing.Point(240, 245);
            this.lblToolBarOrderNo.Name = "lblToolBarOrderNo";
            this.lblToolBarOrderNo.Size = new System.Drawing.Size(90, 24);
            this.lblToolBarOrderNo.Text = "工具栏序号";
            this.lblToolBarOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtToolBarOrderNo
            // 
            this.dcm.SetDisplayMember(this.txtToolBarOrderNo, "ToolBarOrderNo");
            this.txtToolBarOrderNo.Location = new System.Drawing.Point(335, 243);
            this.txtToolBarOrderNo.Name = "txtToolBarOrderNo";
            this.txtToolBarOrderNo.Size = new System.Drawing.Size(260, 27);
            this.txtToolBarOrderNo.TabIndex = 7;
            // 
            // chkIsModalForm
            // 
            this.chkIsModalForm.Text = "模态窗体";
            this.dcm.SetDisplayMember(this.chkIsModalForm, "IsModalForm");
            this.chkIsModalForm.Location = new System.Drawing.Point(335, 278);
            this.chkIsModalForm.Name = "chkIsModalForm";
            this.chkIsModalForm.Size = new System.Drawing.Size(110, 27);
            this.chkIsModalForm.TabIndex = 8;
            // 
            // chkToolBarVisible
            // 
            this.chkToolBarVisible.Text = "显示在工具栏";
            this.dcm.SetDisplayMember(this.chkToolBarVisible, "ToolBarVisible");
            this.chkToolBarVisible.Location = new System.Drawing.Point(455, 278);
            this.chkToolBarVisible.Name = "chkToolBarVisible";
            this.chkToolBarVisible.Size = new System.Drawing.Size(140, 27);
            this.chkToolBarVisible.TabIndex = 9;
            // 
            // tvMenu
            // 
            this.tvMenu.HideSelection = false;
            this.tvMenu.Location = new System.Drawing.Point(12, 12);
            this.tvMenu.Name = "tvMenu";
            this.tvMenu.Size = new System.Drawing.Size(220, 296);
            this.tvMenu.TabIndex = 20;
            this.tvMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMenu_AfterSelect);
            // 
            // FrmRoleMenuEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 360);
            this.Controls.Add(this.chkToolBarVisible);
            this.Controls.Add(this.chkIsModalForm);
            this.Controls.Add(this.lblToolBarOrderNo);
            this.Controls.Add(this.txtToolBarOrderNo);
            this.Controls.Add(this.lblToolBarCaption);
            this.Controls.Add(this.txtToolBarCaption);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.lblControlRights);
            this.Controls.Add(this.txtControlRights);
            this.Controls.Add(this.lblMenuName);
            this.Controls.Add(this.txtMenuName);
            this.Controls.Add(this.lblMenuCaption);
            this.Controls.Add(this.txtMenuCaption);
            this.Controls.Add(this.lblRoleName);
            this.Controls.Add(this.txtRoleName);
            this.Controls.Add(this.lblPCaption);
            this.Controls.Add(this.txtPCaption);
            this.Controls.Add(this.tvMenu);
            this.Name = "FrmRoleMenuEdit";
            this.Text = "角色菜单";
            this.Load += new System.EventHandler(this.FrmRoleMenuEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPCaption;
        private SelvaZa.Win.Controls.EditText txtPCaption;
        private System.Windows.Forms.Label lblRoleName;
        private SelvaZa.Win.Controls.EditText txtRoleName;
        private System.Windows.Forms.Label lblMenuCaption;
        private SelvaZa.Win.Controls.EditText txtMenuCaption;
        private System.Windows.Forms.Label lblMenuName;
        private SelvaZa.Win.Controls.EditText txtMenuName;
        private System.Windows.Forms.Label lblControlRights;
        private SelvaZa.Win.Controls.EditText txtControlRights;
        private System.Windows.Forms.Label lblOrderNo;
        private SelvaZa.Win.Controls.EditText txtOrderNo;
        private System.Windows.Forms.Label lblToolBarCaption;
        private SelvaZa.Win.Controls.EditText txtToolBarCaption;
        private System.Windows.Forms.Label lblToolBarOrderNo;
        private SelvaZa.Win.Controls.EditText txtToolBarOrderNo;
        private SelvaZa.Win.Controls.EditCheckBox chkIsModalForm;
        private SelvaZa.Win.Controls.EditCheckBox chkToolBarVisible;
        private SelvaZa.Win.Controls.TreeViewEx tvMenu;
    }
}
