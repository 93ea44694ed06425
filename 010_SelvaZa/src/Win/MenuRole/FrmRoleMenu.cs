/*
 * A role-to-menu maintenance screen with three panes: a roles grid, the selected role's category
 * tree, and a grid of the menus under the selected category. Choosing a role sets _CurrRole and
 * rebuilds the tree through BLLObj.TreeGetData. Choosing a category sets _CurrMenuTree and fills
 * dgvRoleMenu. A synthetic toolbar node, appended after every rebuild, lists toolbar entries
 * instead. Changes go through edit dialogs or ShowInput prompts whose save callbacks call BLLObj,
 * and successful saves reload the affected panes. Every tree rebuild empties the menu grid, so
 * handlers re-select a node afterwards to bring the list back.
 */
using System;
using System.Windows.Forms;
using SelvaZa.Utils;
using SelvaZa.Win.Extend;

namespace SelvaZa.Win.MenuRole
{
    public partial class FrmRoleMenu : FrmBase
    {
        /// <summary>
        /// Single business object shared by every handler for all reads and writes.
        /// </summary>
        readonly MenuRoleBLL BLLObj = new MenuRoleBLL();

        /// <summary>
        /// Role whose tree is shown; while it is null the tree is cleared and the tree and menu
        /// handlers have no role to work with.
        /// </summary>
        DBModel.Sys_Role _CurrRole = null;
        /// <summary>
        /// Category whose menus are listed; null when nothing is chosen or the toolbar node is
        /// selected.
        /// </summary>
        DBModel.Sys_Role_Menu _CurrMenuTree = null;
        /// <summary>
        /// Name key of the synthetic toolbar node; handlers compare node names against it to treat
        /// that node specially.
        /// </summary>
        readonly string _ToolBarNodeName = "ToolBarNodeName";

        public FrmRoleMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Roles load first, then the tree handlers are wired, and rights are applied last, once
        /// every toolbar item exists.
        /// </summary>
        private void FrmRoleMenu_Load(object sender, EventArgs e)
        {
            InitRole();
            InitTree();
            InitRights();
        }

        /// <summary>
        /// Only managers change anything here: each disabled item on the three toolbars is enabled
        /// and shown. For other users the add, edit and delete buttons keep the designer's Enabled
        /// = false.
        /// </summary>
        void InitRights()
        {
            if (IsManager)
            {
                Extend.ToolStripEx.LoopItem(tsItem =>
                {
                    if (!tsItem.Enabled)
                    {
                        tsItem.Enabled = tsItem.Visible = true;
                    }
                }
                 , this.tsRole, this.tsTree, this.tsRoleMenu);
            }
        }

        #region 角色
        void InitRole()
        {
            // Each time this fires, the tree is rebuilt for the role then selected.
            dgvRole.SelectionChangedAndCellClick += new DataGridViewCellEventHandler(DgvRole_SelectionChangedAndCellClick);
            RefrashRoleData();
        }

        private void DgvRole_SelectionChangedAndCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A null result (no selected row) makes the rebuild clear the tree.
            _CurrRole = dgvRole.GetSelectedClassData<DBModel.Sys_Role>();
            RefrashTreeData();
        }

        /// <summary>
        /// Reloading roles drops the current category but not _CurrRole, so the tree is rebuilt for
        /// the role object held before the reload.
        /// </summary>
        private void RefrashRoleData()
        {
            dgvRole.DataSource = BLLObj.RoleGetData();
            _CurrMenuTree = null;
            RefrashTreeData();
        }

        private void tsBtnRoleRefrash_Click(object sender, EventArgs e)
        {
            RefrashRoleData();
        }

        /// <summary>
        /// The dialog calls SaveHandle with the edited model. The returned result converts to bool
        /// for success and carries msg for the user.
        /// </summary>
        private void tsBtnRoleAdd_Click(object sender, EventArgs e)
        {
            FrmRoleEdit frm = new FrmRoleEdit();
            EditFormArgs args = new EditFormArgs
            {
                SaveHandle = m => BLLObj.RoleAdd(m as DBModel.Sys_Role),
                SaveModel = new DBModel.Sys_Role()
            };
            var result = frm.ShowDialog(args);
            if (result)
            {
                this.ShowMessage(result.msg);
                RefrashRoleData();
            }
        }

        /// <summary>
        /// The same object is passed as SetModel and SaveModel, so the dialog shows the row's
        /// values and saves into that same instance.
        /// </summary>
        private void tsBtnRoleEdit_Click(object sender, EventArgs e)
        {
            var model = dgvRole.GetSelectedClassData<DBModel.Sys_Role>();
            if (model == null)
            {
                this.ShowMessage("未选中编辑记录");
                return;
            }
            FrmRoleEdit frm = new FrmRoleEdit();
            EditFormArgs args = new EditFormArgs
            {
                SaveHandle = m => BLLObj.RoleEdit(m as DBModel.Sys_Role),
                SaveModel = model,
                SetModel=model
            };
            var result = frm.ShowDialog(args);
            if (result)
            {
                this.ShowMessage(result.msg);
                RefrashRoleData();
            }
        }

        /// <summary>
        /// Roles reload only on success; the result message is shown either way.
        /// </summary>
        private void tsBtnRoleDel_Click(object sender, EventArgs e)
        {
            var model = dgvRole.GetSelectedClassData<DBModel.Sys_Role>();
            if (model == null)
            {
                this.ShowMessage("未选中任何记录");
                return;
            }
            if (!this.ShowQuestion("确实要删除当前选中角色吗?", "删除确认"))
            {
                return;
            }
            var r = BLLObj.RoleDel(model);
            if (r)
            {
                RefrashRoleData();
            }
            this.ShowMessage(r.msg);
        }
        #endregion

        #region 菜单
        /// <summary>
        /// Dragging is switched on here although the designer sets it off; DropNodeBefore approves
        /// or rejects each drop.
        /// </summary>
        void InitTree()
        {
            tvRoleMenu.AllowDropNode = true;
            tvRoleMenu.DropNodeBefore += TvRoleMenu_DropNodeBefore;
            tvRoleMenu.AfterSelect += TvRoleMenu_AfterSelect;
            // The node menu acts on the selected node, so a right click first selects the node it opens on.
            tvRoleMenu.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) tvRoleMenu.SelectedNode = e.Node; };
        }

        /// <summary>
        /// Menu leaves are ignored, so the grid keeps the previous category's list. Selecting a
        /// category makes it current and loads its menus.
        /// </summary>
        private void TvRoleMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Name == _ToolBarNodeName)
            {
                _CurrMenuTree = null;
                RefrashRoleMenuData(true);
                return;
            }
            // Only the toolbar node lacks a Sys_Role_Menu tag, and it was handled above.
            var m = e.Node.Tag as DBModel.Sys_Role_Menu;
            if (m.IsMenu)
            {
                return;
            }
            _CurrMenuTree = m;
            RefrashRoleMenuData();
        }

        void RefrashTreeData()
        {
            RefrashTreeData(tvRoleMenu);
        }

        /// <summary>
        /// Each node from TreeGetData gets a menu icon if it is a menu leaf. Only tvRoleMenu gets
        /// the node context menu. Both branches empty the menu grid.
        /// </summary>
        void RefrashTreeData(Controls.TreeViewEx tv)
        {
            if (_CurrRole != null)
            {
                var tree = BLLObj.TreeGetData(_CurrRole.Id);
                tv.InitTreeViewData(tree, (node, m) =>
                 {
                     if (tv == tvRoleMenu)
                     {
                         node.ContextMenuStrip = cmNodeOperate;
                     }
                     if (m.IsMenu)
                     {  //菜单项目
                         node.ImageIndex = (int)MenuTreeIconIndex.MenuIcon;
                         node.SelectedImageIndex = (int)MenuTreeIconIndex.MenuIcon;
                     }
                 });
                // Nodes.Add(key, text) stores the key as the node Name, which is how the toolbar
                // node is recognised later.
                var toolNode = tv.Nodes.Add(_ToolBarNodeName, "工具栏菜单");
                toolNode.SelectedImageIndex = (int)MenuTreeIconIndex.ToolIcon;
                toolNode.ImageIndex = toolNode.SelectedImageIndex;
                tv.ExpandAll();
            }
            else
            {
                tv.Nodes.Clear();
            }
            dgvRoleMenu.DataSource = null;
        }

        private void tsBtnTreeRefrash_Click(object sender, EventArgs e)
        {
            RefrashTreeData();
        }

        /// <summary>
        /// An empty PId marks a top-level category. OrderNo is the count of top-level nodes, which
        /// includes the toolbar node: with two categories it is 3.
        /// </summary>
        private void tsBtnTreeAddTop_Click(object sender, EventArgs e)
        {
            if (_CurrRole == null)
            {
                this.ShowMessage("请选中角色"); return;
            }
            // The callback receives the typed caption and returns the save result. That result
            // decides the final success message and the refresh.
            var result = this.ShowInput(input =>
              {
                  var r = BLLObj.TreeAdd(new DBModel.Sys_Role_Menu
                  {
                      RoleId = _CurrRole.Id,
                      IsMenu = false,
                      MenuCaption = input,
                      OrderNo = tvRoleMenu.Nodes.Count,
                      PId = string.Empty,
                  });
                  if (r)
                  {
                      this.ShowMessage(r.msg);
                  }
                  return r;
              }, "新增顶级分类");
            if (result)
            {
                this.ShowMessage("新增顶级成功");
                RefrashTreeData();
            }
        }

        /// <summary>
        /// A node's Name holds its row Id, used as the child's PId. The child gets OrderNo equal to
        /// the current child count, placing it last. The tree refresh runs inside the callback.
        /// </summary>
        private void tsMenuTreeAddSub_Click(object sender, EventArgs e)
        {
            var selNode = tvRoleMenu.SelectedNode;
            var selModel = selNode.Tag as DBModel.Sys_Role_Menu;
            var result = this.ShowInput(input =>
              {
                  var r = BLLObj.TreeAdd(new DBModel.Sys_Role_Menu
                  {
                      RoleId = selModel.RoleId,
                      IsMenu = false,
                      MenuCaption = input,
                      OrderNo = selNode.Nodes.Count,
                      PId = selNode.Name,
                  });
                  if (r)
                  {
                      this.ShowMessage(r.msg);
                      RefrashTreeData();
                  }
                  return r;
              }, string.Format("新增 {0} 的子级分类", selNode.FullPath));
        }

        /// <summary>
        /// Only the new caption and the node's Id are sent, and the current text prefills the
        /// prompt.
        /// </summary>
        private void tsMenuTreeEdit_Click(object sender, EventArgs e)
        {
            var selNode = tvRoleMenu.SelectedNode;
            var result = this.ShowInput(input =>
            {
                return BLLObj.TreeEdit(new DBModel.Sys_Role_Menu
                {
                    MenuCaption = input,
                    Id = selNode.Name,
                });
            }, string.Format("编辑 {0} 节点", selNode.Text), selNode.Text);
            if (result)
            {
                this.ShowMessage("修改成功");
                RefrashTreeData();
            }
        }

        private void tsMenuTreeDel_Click(object sender, EventArgs e)
        {
            if (this.ShowQuestion("确实要移除当前节点吗?", "移除确认"))
            {
                var node = tvRoleMenu.SelectedNode;
                var r = BLLObj.TreeDel(node.Tag as DBModel.Sys_Role_Menu);
                if (r)
                {
                    RefrashTreeData();
                }
                this.ShowMessage(r.msg);
            }
        }

        /// <summary>
        /// The node's Tag object is changed in place before saving. If the save fails, the
        /// displayed tree keeps the altered tag until the next rebuild.
        /// </summary>
        private void tsMenuTreeSetTop_Click(object sender, EventArgs e)
        {
            if (this.ShowQuestion("确实要设置为顶级节点吗?", "设置确认"))
            {
                var model = tvRoleMenu.SelectedNode.Tag as DBModel.Sys_Role_Menu;
                model.PId = string.Empty;
                model.OrderNo = tvRoleMenu.Nodes.Count;
                var r = BLLObj.TreeEdit(model);
                if (r)
                {
                    RefrashTreeData();
                }
                this.ShowMessage(r.msg);
            }
        }

        /// <summary>
        /// Returning true lets the drop proceed. Menu leaves are recognised by their icon index. An
        /// accepted drop reparents the moved row under the target, appends it after the target's
        /// children, and saves at once.
        /// </summary>
        private bool TvRoleMenu_DropNodeBefore(TreeNode moveNode, TreeNode targetNode)
        {
            if (targetNode.ImageIndex == (int)MenuTreeIconIndex.MenuIcon)
            {
                this.ShowMessage("不能拖动到菜单项"); return false;
            }
            if (targetNode.Name == _ToolBarNodeName)
            {
                this.ShowMessage("不能拖到工具栏"); return false;
            }
            // The toolbar node has no Sys_Role_Menu in its Tag, so it cannot be moved.
            if (moveNode.Name == _ToolBarNodeName)
            {
                this.ShowMessage("不能拖动工具栏"); return false;
            }
            var tag = moveNode.Tag as DBModel.Sys_Role_Menu;
            tag.OrderNo = targetNode.Nodes.Count;
            tag.PId = targetNode.Name;
            var result = BLLObj.TreeEdit(tag);
            this.ShowMessage(result.msg);
            return result;
        }
        #endregion

        /// <summary>
        /// When isToolMenuData is set, the category id passed is null and toolbar entries are
        /// requested. The search box text is always passed as a filter.
        /// </summary>
        void RefrashRoleMenuData(bool isToolMenuData = false)
        {
            if (_CurrMenuTree == null && !isToolMenuData)
            {
                dgvRoleMenu.DataSource = null;
                return;
            }
            // _CurrRole is not checked here; it is set whenever the tree has nodes to select.
            var dt = BLLObj.GetRoleMenus(_CurrRole.Id, _CurrMenuTree?.Id, tsTxtMenuSearch.Text, isToolMenuData);
            dgvRoleMenu.DataSource = dt;
        }

        /// <summary>
        /// Handed to FrmRoleMenuEdit as InitMenuTreeHandle, so the dialog builds its tree from
        /// GetMenuTree with the same menu-leaf icons.
        /// </summary>
        void InitMenuTreeData(Controls.TreeViewEx tv)
        {
            var tree = BLLObj.GetMenuTree();
            tv.InitTreeViewData(tree, AddedNode);
            tv.ImageList = imageList1;
            void AddedNode(TreeNode node, DBModel.Sys_Menu menu)
            {
                if (menu.IsMenu)
                {  //菜单项目
                    node.ImageIndex = (int)MenuTreeIconIndex.MenuIcon;
                    node.SelectedImageIndex = (int)MenuTreeIconIndex.MenuIcon;
                }
            }
        }

        private void tsRoleMneuAdd_Click(object sender, EventArgs e)
        {
            var selTree = tvRoleMenu.SelectedNode;
            // A selected menu leaf stands for the category that holds it.
            if ((selTree?.Tag as DBModel.Sys_Role_Menu)?.IsMenu == true) selTree = selTree.Parent;
            if (selTree == null)
            {
                this.ShowMessage("请选择一个菜单分类"); return;
            }
            // The new row is placed under the chosen category and labelled with its full path and
            // the current role. ClearId is set so the dialog clears the row Id.
            var model = new DBModel.Sys_Role_Menu();
            model.PId = selTree.Name;
            model.PCaption = selTree.FullPath;
            model.RoleId = _CurrRole.Id;
            model.RoleName = _CurrRole.RoleName;
            FrmRoleMenuEdit frm = new FrmRoleMenuEdit();
            frm.InitMenuTreeHandle = InitMenuTreeData;
            EditFormArgs args = new EditFormArgs
            {
                SaveHandle = menu => BLLObj.AddRoleMenu(menu as DBModel.Sys_Role_Menu),
                SaveModel = model,
                SetModel=model,
                ClearId = true
            };
            var result = frm.ShowDialog(args);
            if (result)
            {
                this.ShowMessage(result.msg);
                // RefrashTreeData empties the grid again, so the category is re-selected by Name
                // on the rebuilt tree.
                RefrashRoleMenuData();
                RefrashTreeData();
                tvRoleMenu.SetSelectedNode(selTree.Name, true);
            }
        }

        /// <summary>
        /// The row comes from the selected category's list, so that node's path becomes its parent
        /// caption.
        /// </summary>
        private void tsBtnRoleMenuEdit_Click(object sender, EventArgs e)
        {
            var model = dgvRoleMenu.GetSelectedClassData<DBModel.Sys_Role_Menu>();
            if (model == null)
            {
                this.ShowMessage("没有选中记录"); return;
            }
            var selTree = tvRoleMenu.SelectedNode;
            model.PCaption = selTree.FullPath;
            model.RoleName = _CurrRole.RoleName;
            model.RoleId = _CurrRole.Id;
            FrmRoleMenuEdit frm = new FrmRoleMenuEdit();
            frm.InitMenuTreeHandle = InitMenuTreeData;
            frm.Text = frm.Text + " 修改";
            EditFormArgs args = new EditFormArgs
            {
                SaveHandle = menu => BLLObj.EditRoleMenu(menu as DBModel.Sys_Role_Menu),
                SaveModel = model,
                SetModel = model,
            };

            var result = frm.ShowDialog(args);
            if (result)
            {
                this.ShowMessage(result.msg);
                RefrashRoleMenuData();
                RefrashTreeData();
                tvRoleMenu.SetSelectedNode(selTree.Name, true);
            }
        }

        /// <summary>
        /// After deletion the deleted row's PId, its parent category, is re-selected so the list
        /// reloads.
        /// </summary>
        private void tsBtnRoleMenuDel_Click(object sender, EventArgs e)
        {
            var model = dgvRoleMenu.GetSelectedClassData<DBModel.Sys_Role_Menu>();
            if (model == null)
            {
                this.ShowMessage("没有选中记录"); return;
            }
            if (!this.ShowQuestion("确实要删除当前选中记录吗？", "删除确认"))
            {
                return;
            }
            var r = BLLObj.DelRoleMenu(model);
            if (r)
            {
                RefrashRoleMenuData();
                RefrashTreeData();
                tvRoleMenu.SetSelectedNode(model.PId, true);
            }
            this.ShowMessage(r.msg);
        }

        /// <summary>
        /// Enter runs the same search as the button.
        /// </summary>
        private void tsTxtMenuSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tsBtnSearch_Click(sender, e);
            }
        }

        private void tsBtnSearch_Click(object sender, EventArgs e)
        {
            // With the toolbar node selected the search filters the toolbar entries.
            RefrashRoleMenuData(tvRoleMenu.SelectedNode?.Name == _ToolBarNodeName);
        }

        private void tsBtnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
