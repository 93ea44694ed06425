/*
 * Drives FrmGridColumn and FrmRoleMenu by clicking their own buttons and filling their dialogs,
 * then checks both the grids on screen and the stored rows. The constructor clears rows a failed
 * run may have left and turns FrmBase.IsManager on. Dispose turns it off and deletes the grid
 * columns of both test forms, the role menus and roles whose names start with 测试角色, and the test
 * menu. Column seeds grid columns, Pick and Click work the dialog controls, and Node fetches a
 * role menu row by its unique caption.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelvaZa.DbCore;
using SelvaZa.DBModel;
using SelvaZa.Win;
using SelvaZa.Win.Controls;
using SelvaZa.Win.DB;
using SelvaZa.Win.ExtendGridView;
using SelvaZa.Win.MenuRole;
using Xunit;

namespace Tests.SelvaZaWin
{
    /// <summary>
    /// 表格列维护（FrmGridColumn）与角色菜单（FrmRoleMenu）：经对话框自己的按钮与处理方法操作 SelvaZa.Win 库
    /// （FrmGridColumn 自己表格的列与高级搜索的列取自 010_SelvaZa/db/SelvaZa.Win.sql 的示例数据）
    /// </summary>
    public class DialogTests : BLLBase, IDisposable
    {
        /// <summary>
        /// Columns are also seeded under Other, so the listing can show that it keeps to the Owner
        /// form's columns.
        /// </summary>
        const string Owner = "TestOwnerForm", Other = "TestOtherForm", MenuId = "test-menu-item";

        public DialogTests()
        {
            Dispose();
            // Set after the cleanup call, because Dispose resets it to false.
            FrmBase.IsManager = true;
        }

        public void Dispose()
        {
            FrmBase.IsManager = false;
            DB.Delete<Sys_GridColumn>(s => s.FormName == Owner || s.FormName == Other);
            // A role's menu rows are found by its RoleId, so they are deleted before the roles
            // themselves.
            foreach (var r in DB.Query(DB.CreateQuery<Sys_Role>().WhereAnd(s => s.WEx_Like(s.RoleName, "测试角色%"))).ToList(true))
                DB.Delete<Sys_Role_Menu>(s => s.RoleId == r.Id);
            DB.Delete<Sys_Role>(s => s.WEx_Like(s.RoleName, "测试角色%"));
            DB.Delete<Sys_Menu>(s => s.Id == MenuId);
        }

        static void Column(string form, int index, string name) =>
            DB.Insert(new Sys_GridColumn { FormName = form, DgvName = "dgvOwner", ColumnIndex = index, ColumnName = name, ColumnTitle = "T" + name, ColumnType = "TextBox", IsVisible = true });

        static void Click(object frm, string button) => Ui.Get<ToolStripItem>(frm, button).PerformClick();

        /// <summary>
        /// FindStringExact returns -1 when no item has that text, which leaves the combo with no
        /// selection.
        /// </summary>
        static void Pick(Form f, string combo, string text)
        {
            var c = (ComboBox)f.Controls.Find(combo, true)[0];
            c.SelectedIndex = c.FindStringExact(text);
        }

        [Fact]
        public void FrmGridColumnListsSearchesPagesAndAdvancedSearchesTheCallingFormsColumns()
        {
            Column(Owner, 0, "TestCode");
            Column(Owner, 1, "TestName");
            Column(Owner, 2, "TestPrice");
            Column(Other, 0, "TestOther");
            var owner = Ui.Show(new FrmBase { Name = Owner });
            // Two rows per page over Owner's three columns gives RowCount 3 and PageCount 2;
            // TestOther belongs to another form and is not counted.
            var frm = new FrmGridColumn { PageSize = 2 };
            frm.Show(owner);
            // Processes queued window messages so the form has filled its grid before it is read.
            Application.DoEvents();
            var dgv = Ui.Get<GridView>(frm, "dgv");

            Assert.Equal(new[] { "TestCode", "TestName" }, Ui.Values(dgv, "ColumnName"));
            Assert.Equal((3, 2), (frm.RowCount, frm.PageCount));
            Click(frm, "tsBtnNext");
            Assert.Equal(new[] { "TestPrice" }, Ui.Values(dgv, "ColumnName"));
            // Searching resets to page 1, and of the three columns only TestName matches tname.
            Ui.TypeEnter(Ui.Get<ToolStripTextBox>(frm, "tsTxtSearch").TextBox, "tname");
            Assert.Equal(1, frm.PageNo);
            Assert.Equal(new[] { "TestName" }, Ui.Values(dgv, "ColumnName"));

            // 条件从左到右连接：(列名 = TestCode 或 列名 = TestName) 并且 序号 > 0；序号不是数字时不加入
            Ui.Modal(() => Click(frm, "tsBtnAdSearch"), f =>
            {
                void Add(string connector, string field, string compare, string value)
                {
                    Pick(f, "cboConnector", connector);
                    Pick(f, "cboField", field);
                    Pick(f, "cboCompare", compare);
                    Ui.Set(f, "txtValue", value);
                    Ui.Press("添加条件")(f);
                }
                Add("并且", "列名", "等于", "TestCode");
                Add("或者", "列名", "等于", "TestName");
                Add("并且", "序号", "大于", "x");
                Add("并且", "序号", "大于", "0");
                Assert.Equal(3, ((ListBox)f.Controls.Find("lstCondition", true)[0]).Items.Count);
                Ui.Press("搜索")(f);
            }, Ui.Ok);
            // TestCode has index 0, so (TestCode or TestName) and index > 0 leaves only TestName.
            Assert.Equal(new[] { "TestName" }, Ui.Values(dgv, "ColumnName"));
            frm.Close();
            owner.Close();
        }

        [Fact]
        public void FrmGridColumnAddsEditsRefusesDuplicateAndDeletesThroughItsEditForm()
        {
            Column(Owner, 0, "TestCode");
            var owner = new FrmBase { Name = Owner };
            owner.Controls.Add(new GridView { Name = "dgvOwner" });
            Ui.Show(owner);
            var frm = new FrmGridColumn();
            frm.Show(owner);
            Application.DoEvents();
            var dgv = Ui.Get<GridView>(frm, "dgv");

            Ui.Modal(() => Click(frm, "tsBtnAdd"), f =>
            {
                // 新增时带出调用窗体的名称、它的第一个表格与接在已有行之后的序号
                Assert.Equal((Owner, "dgvOwner", "1", "TextBox"), (Ui.Text(f, "txtFormName"), Ui.Text(f, "txtDgvName"), Ui.Text(f, "txtColumnIndex"), Ui.Text(f, "txtColumnType")));
                Ui.Set(f, "txtColumnName", "TestWidth");
                Ui.Set(f, "txtColumnTitle", "宽");
                Ui.Set(f, "chkIsAdSearch", true);
                Ui.Press("保存")(f);
                // 可搜索的列须有数据类型：第一次保存被拒，窗体不关
                Ui.Set(f, "txtDataType", "String");
                Ui.Press("保存")(f);
            }, Ui.Ok, Ui.Ok);
            // A second column named TestWidth on the same form is refused, so the dialog is
            // cancelled and a single stored row is expected below.
            Ui.Modal(() => Click(frm, "tsBtnAdd"), f =>
            {
                Ui.Set(f, "txtColumnName", "TestWidth");
                Ui.Set(f, "txtColumnTitle", "宽");
                Ui.Press("保存")(f);
                Ui.Press("取消")(f);
            }, Ui.Ok);
            var saved = Assert.Single(DB.Query(DB.CreateQuery<Sys_GridColumn>().WhereAnd(s => s.FormName == Owner && s.ColumnName == "TestWidth")).ToList(true));
            // ColumnIndex 1 follows TestCode at 0, and IsVisible is stored as true although the
            // dialog never set it.
            Assert.Equal(("dgvOwner", 1, "宽", true, "String"), (saved.DgvName, saved.ColumnIndex, saved.ColumnTitle, saved.IsVisible, saved.DataType));
            Assert.Equal(new[] { "TestCode", "TestWidth" }, Ui.Values(dgv, "ColumnName"));

            Ui.SelectRow(dgv, "ColumnName", "TestWidth");
            Ui.Modal(() => Click(frm, "tsBtnEdit"), f =>
            {
                Assert.Equal("宽", Ui.Text(f, "txtColumnTitle"));
                Ui.Set(f, "txtColumnTitle", "宽度");
                // Editing also writes ColumnWidth, which is checked against the stored row below.
                Ui.Set(f, "txtColumnWidth", "80");
                Ui.Press("保存")(f);
            }, Ui.Ok);
            Assert.True(DB.QueryExist<Sys_GridColumn>(s => s.FormName == Owner && s.ColumnTitle == "宽度" && s.ColumnWidth == 80));

            // 删除选中的行：同一表格中序号相同的另一列留下
            Column(Owner, 1, "TestSame");
            Ui.SelectRow(dgv, "ColumnName", "TestWidth");
            Ui.Modal(() => Click(frm, "tsBtnDel"), Ui.Yes, Ui.Ok);
            Assert.False(DB.QueryExist<Sys_GridColumn>(s => s.ColumnName == "TestWidth"));
            // TestSame shares index 1 with TestWidth, and only the selected row is removed.
            Assert.Equal(new[] { "TestCode", "TestSame" }, Ui.Values(dgv, "ColumnName"));
            frm.Close();
            owner.Close();
        }

        /// <summary>
        /// Single throws when the caption is missing or repeated, so every caption created in the
        /// tree test must be unique.
        /// </summary>
        static Sys_Role_Menu Node(string caption) =>
            DB.Query(DB.CreateQuery<Sys_Role_Menu>().WhereAnd(s => s.MenuCaption == caption)).ToList(true).Single();

        static Action<Form> Input(string text) => f =>
        {
            Ui.Find<TextBox>(f, t => true).Text = text;
            Ui.Press("确定")(f);
        };

        [Fact]
        public void FrmRoleMenuKeepsRolesTheirTreeAndMenuItems()
        {
            DB.Insert(new Sys_Menu { Id = MenuId, MenuCaption = "测试菜单", MenuName = "FrmTest", IsMenu = true, IsModalForm = true });
            var frm = Ui.Show(new FrmRoleMenu());
            var dgvRole = Ui.Get<GridView>(frm, "dgvRole");
            var tv = Ui.Get<TreeViewEx>(frm, "tvRoleMenu");
            void SelectRole() => Ui.SelectRow(dgvRole, "RoleName", "测试角色B");

            // 角色：新增、名称重复不存、编辑
            Ui.Modal(() => frm.tsBtnRoleAdd.PerformClick(), f => { Ui.Set(f, "txtRoleName", "测试角色A"); Ui.Press("保存")(f); }, Ui.Ok);
            // The same role name again is refused, so the dialog is cancelled and the grid must
            // still hold one 测试角色A.
            Ui.Modal(() => frm.tsBtnRoleAdd.PerformClick(), f => { Ui.Set(f, "txtRoleName", "测试角色A"); Ui.Press("保存")(f); Ui.Press("取消")(f); }, Ui.Ok);
            Assert.Equal(1, Ui.Values(dgvRole, "RoleName").Count(s => s == "测试角色A"));
            Ui.SelectRow(dgvRole, "RoleName", "测试角色A");
            Ui.Modal(() => frm.tsBtnRoleEdit.PerformClick(), f => { Ui.Set(f, "txtRoleName", "测试角色B"); Ui.Press("保存")(f); }, Ui.Ok);
            var role = DB.Query(DB.CreateQuery<Sys_Role>().WhereAnd(s => s.RoleName == "测试角色B")).ToList(true).Single();

            // 菜单树：两个顶级分类，第一个下加子级，再把子级拖到第二个下
            SelectRole();
            // A new role's tree starts with only the toolbar node.
            Assert.Equal(new[] { "工具栏菜单" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Ui.Modal(() => frm.tsBtnTreeAddTop.PerformClick(), Input("分类一"), Ui.Ok, Ui.Ok);
            Ui.Modal(() => frm.tsBtnTreeAddTop.PerformClick(), Input("分类二"), Ui.Ok, Ui.Ok);
            tv.SetSelectedNode(Node("分类一").Id, true);
            Ui.Modal(() => Ui.Get<ToolStripMenuItem>(frm, "tsMenuTreeAddSub").PerformClick(), Input("子类"), Ui.Ok);
            // 子级排在该分类已有的子级之后（序号为子级数，不是顶级节点数）
            Assert.Equal((role.Id, Node("分类一").Id, 0), (Node("子类").RoleId, Node("子类").PId, Node("子类").OrderNo));

            // Tree nodes are keyed by the Id of their stored row, so Find locates them by that Id.
            TreeNode child = tv.Nodes.Find(Node("子类").Id, true)[0], target = tv.Nodes.Find(Node("分类二").Id, true)[0];
            // Raises a drop at a point 5 pixels inside the target node's bounds, converted to
            // screen coordinates. It does so by calling the protected OnDragDrop through
            // reflection instead of moving the mouse.
            void Drop(TreeNode moved)
            {
                Point at = tv.PointToScreen(new Point(target.Bounds.X + 5, target.Bounds.Y + 5));
                var drop = new DragEventArgs(new DataObject(moved), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                Ui.Modal(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tv, new object[] { drop }), Ui.Ok);
            }
            Drop(child);
            // The drop updates both the stored PId and the node's parent in the tree.
            Assert.Equal(Node("分类二").Id, Node("子类").PId);
            Assert.Same(target, child.Parent);
            // 工具栏节点不能拖动
            TreeNode toolNode = tv.Nodes["ToolBarNodeName"];
            Drop(toolNode);
            Assert.Null(toolNode.Parent);

            // 菜单项目：在“分类二”下选菜单新增，再删除
            tv.SelectedNode = target;
            // With 分类二 selected, the new item's parent caption and role name are filled in from
            // the tree and the role grid.
            Ui.Modal(() => frm.tsBtnRoleMneuAdd.PerformClick(), f =>
            {
                Assert.Equal(("分类二", "测试角色B"), (Ui.Text(f, "txtPCaption"), Ui.Text(f, "txtRoleName")));
                ((TreeViewEx)f.Controls.Find("tvMenu", true)[0]).SetSelectedNode(MenuId, true);
                Ui.Press("保存")(f);
            }, Ui.Ok);
            var item = Node("测试菜单");
            // The item copies MenuId, MenuName, IsMenu and IsModalForm from the chosen Sys_Menu
            // and takes its caption, 测试菜单, which Node looks up.
            Assert.Equal((Node("分类二").Id, MenuId, "FrmTest", true, true), (item.PId, item.MenuId, item.MenuName, item.IsMenu, item.IsModalForm));
            var dgvRoleMenu = Ui.Get<GridView>(frm, "dgvRoleMenu");
            Assert.Equal(new[] { "测试菜单" }, Ui.Values(dgvRoleMenu, "MenuCaption"));
            // 选中菜单项目时新增到它所在的分类
            tv.SetSelectedNode(item.Id, true);
            Ui.Modal(() => frm.tsBtnRoleMneuAdd.PerformClick(), f => { Assert.Equal("分类二", Ui.Text(f, "txtPCaption")); Ui.Press("取消")(f); });
            // 右键的节点先被选中，节点菜单作用于它：删除“分类一”
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tv, new object[] { new TreeNodeMouseClickEventArgs(tv.Nodes.Find(Node("分类一").Id, true)[0], MouseButtons.Right, 1, 0, 0) });
            // Deletes the right-clicked 分类一, not the node that was selected before.
            Ui.Modal(() => Ui.Get<ToolStripMenuItem>(frm, "tsMenuTreeDel").PerformClick(), Ui.Yes, Ui.Ok);
            Assert.False(DB.QueryExist<Sys_Role_Menu>(s => s.MenuCaption == "分类一"));
            tv.SetSelectedNode(Node("分类二").Id, true);
            Ui.SelectRow(dgvRoleMenu, "MenuCaption", "测试菜单");
            // Deletes the item selected in the role menu grid under 分类二.
            Ui.Modal(() => frm.tsBtnRoleMenuDel.PerformClick(), Ui.Yes, Ui.Ok);
            Assert.False(DB.QueryExist<Sys_Role_Menu>(s => s.MenuId == MenuId));

            // 删除角色时一并删除它的菜单树
            SelectRole();
            Ui.Modal(() => frm.tsBtnRoleDel.PerformClick(), Ui.Yes, Ui.Ok);
            Assert.False(DB.QueryExist<Sys_Role>(s => s.Id == role.Id) || DB.QueryExist<Sys_Role_Menu>(s => s.RoleId == role.Id));
            frm.Close();
        }
    }
}
