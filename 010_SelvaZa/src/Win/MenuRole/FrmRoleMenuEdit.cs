/*
 * Provides the form for adding or editing a role's menu item. On load, a handler supplied by the
 * caller fills the menu tree, and the tree is then expanded. Picking a menu node copies its
 * caption, Id, form name and modal flag into the editors.
 */
using System;
using System.Windows.Forms;
using SelvaZa.Win.Controls;

namespace SelvaZa.Win.MenuRole
{
    /// <summary>
    /// 角色菜单项目（Sys_Role_Menu）的新增、编辑窗体
    /// 左边为菜单（Sys_Menu）树，选中菜单项目时带出它的编号、标题、窗体名称与是否模态
    /// </summary>
    public partial class FrmRoleMenuEdit : FrmBaseEdit
    {
        public FrmRoleMenuEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 填充菜单树（由调用的窗体提供）
        /// </summary>
        public Action<TreeViewEx> InitMenuTreeHandle { get; set; }

        private void FrmRoleMenuEdit_Load(object sender, EventArgs e)
        {
            // If no handler was set, the tree stays empty. The handler must add its nodes before
            // ExpandAll runs, or they would open collapsed.
            InitMenuTreeHandle?.Invoke(tvMenu);
            tvMenu.ExpandAll();
        }

        private void tvMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var menu = e.Node.Tag as DBModel.Sys_Menu;
            // Nodes whose Tag is not a Sys_Menu, and category nodes with IsMenu false, leave the
            // editors unchanged.
            if (menu == null || !menu.IsMenu) return;
            txtMenuCaption.Text = menu.MenuCaption;
            // The caption box shows the caption but keeps the Sys_Menu Id as its stored value.
            txtMenuCaption.ValueItem = menu.Id;
            txtMenuName.Text = menu.MenuName;
            chkIsModalForm.Checked = menu.IsModalForm;
        }
    }
}
