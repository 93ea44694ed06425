using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelvaZa.Utils;
using SelvaZa.Win;
using SelvaZa.Win.Controls;
using SelvaZa.Win.Extend;
using Xunit;

namespace Tests.SelvaZaWin
{
    /// <summary>
    /// SelvaZa.Win 的控件扩展：ControlRights、ComboxGrid、DCM、ToolStripEx、TreeViewExFunc
    /// </summary>
    public class WinExtendTests
    {
        public class Item { public string Code { get; set; } public string Name { get; set; } }

        public class Person
        {
            [DefaultValue(-1)] public int Code { get; set; }
            public string Name { get; set; }
            public string Remark { get; set; }
        }

        class TreeItem : ITreeModel
        {
            public TreeItem(string id, string pid, string caption) { Id = id; PId = pid; Caption = caption; }
            public string Id { get; }
            public string PId { get; }
            public string Caption { get; }
        }

        [Fact]
        public void InitControlRightsHidesAndDisablesNamedControlsAndItems()
        {
            var frm = new FrmBase { Name = "TestRightsForm" };
            var panel = new Panel { Name = "panel1" };
            var btnSave = new Button { Name = "btnSave" };
            var btnOther = new Button { Name = "btnOther" };
            panel.Controls.AddRange(new Control[] { btnSave, btnOther });
            var ts = new ToolStrip { Name = "toolStrip1" };
            ts.Items.AddRange(new ToolStripItem[] { new ToolStripButton { Name = "tsbDel" }, new ToolStripButton { Name = "tsbAdd" } });
            frm.Controls.AddRange(new Control[] { panel, ts });
            Ui.Show(frm);
            // 空的段落被跳过；C 类不改任何控件
            frm.ControlRightsArgs = "B|panel1.btnSave:false;;A|toolStrip1.tsbDel:False;A|toolStrip1.tsbAdd:true;C|panel1.btnOther:false;";
            frm.InitControlRights();

            Assert.False(btnSave.Enabled || btnSave.Visible);
            Assert.False(ts.Items["tsbDel"].Enabled || ts.Items["tsbDel"].Visible);
            Assert.True(ts.Items["tsbAdd"].Enabled && ts.Items["tsbAdd"].Visible);
            Assert.True(btnOther.Enabled && btnOther.Visible);
            frm.Close();
        }

        [Fact]
        public void ComboxGridShowsRowsTakesSingleMatchAndWritesSelection()
        {
            var items = new List<Item> { new Item { Code = "1", Name = "apple" }, new Item { Code = "2", Name = "banana" }, new Item { Code = "3", Name = "cherry" } };
            var frm = new Form { Width = 500, Height = 400 };
            var txt = new EditText { Left = 20, Top = 30 };
            frm.Controls.Add(txt);
            var cg = new ComboxGrid();
            object picked = null;
            cg.OnSelectedRowItem += (t, item) => picked = item;
            cg.InitArgs(new ComboxGridArgs
            {
                TxtBox = txt,
                Columns = new[] { new ComboxGridColumn("Code", "编号"), new ComboxGridColumn("Name", "名称") },
                ReturnTextField = "Name",
                RetrunTagField = "Code",
                IsSendTabKey = false,
                GetDataSourceHandle = s => items.FindAll(i => i.Name.Contains(s)),
            });
            Ui.Show(frm);

            Ui.TypeEnter(txt, "e");
            GridView gv = cg.GridView;
            Assert.True(gv.Visible);
            Assert.Same(frm, gv.Parent);
            Assert.Equal(txt.Bottom, gv.Top);
            Assert.Equal(new[] { "apple", "cherry" }, gv.Rows.Cast<DataGridViewRow>().Select(r => ((Item)r.DataBoundItem).Name));
            Assert.Equal(new[] { "编号", "名称" }, gv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

            Ui.Key(txt, Keys.Down);
            Ui.Key(gv, Keys.Down);
            Ui.Key(gv, Keys.Return);
            Assert.Equal(("cherry", "3", false), (txt.Text, txt.ValueItem, gv.Visible));
            Assert.Same(items[2], picked);

            // 选中后再输入：值与文本一起清掉
            Ui.Key(txt, Keys.X, 'x');
            Assert.Equal(("", null), (txt.Text, txt.ValueItem));

            // 只有一行匹配时直接选中，不显示表格
            Ui.TypeEnter(txt, "ban");
            Assert.Equal(("banana", "2", false), (txt.Text, txt.ValueItem, gv.Visible));

            // 清空绑定：表格离开窗体，输入框的按键不再经过它
            cg.Clear();
            Assert.DoesNotContain(gv, frm.Controls.Cast<Control>());
            Ui.Key(txt, Keys.X, 'x');
            Ui.Key(txt, Keys.Escape, (char)27);
            frm.Close();
        }

        [Fact]
        public void DcmMovesValuesBetweenEditTextsAndRowDictionaryObject()
        {
            var dcm = new DCM(new Container());
            var eName = new EditText();
            var eRemark = new EditText();
            var eSkip = new EditText();
            dcm.SetValueMember(eName, "Code");
            dcm.SetDisplayMember(eName, "Name");
            dcm.SetDisplayMember(eRemark, "Remark");
            dcm.SetDisplayMember(eSkip, "Other");
            dcm.SetIsUse(eSkip, false);

            var dt = new DataTable();
            dt.Columns.Add("Code", typeof(int));
            dt.Columns.Add("Name");
            dt.Columns.Add("Remark");
            dt.Columns.Add("Other");
            dcm.SetDataRowToControl(dt.Rows.Add(7, "张三", "备注", "x"));
            Assert.Equal(("张三", 7, "备注", ""), (eName.Text, eName.ValueItem, eRemark.Text, eSkip.Text));

            // 清空后只改了备注：写回行时只写备注
            dcm.SetControlValueEmpty();
            eRemark.Text = "新备注";
            DataRow dr = dt.Rows.Add(8, "李四", "旧", "y");
            dcm.GetDataRowByControl(ref dr);
            Assert.Equal(new object[] { 8, "李四", "新备注", "y" }, dr.ItemArray);

            var dict = dcm.GetDictionaryByControl();
            Assert.Equal(new[] { "Code", "Name", "Remark" }, dict.Keys.OrderBy(k => k));

            dcm.SetObjectToControl(new Person { Code = 5, Name = "王五" });
            Assert.Equal(("王五", 5, ""), (eName.Text, eName.ValueItem, eRemark.Text));
            eName.ValueItem = "9";
            var back = new Person();
            dcm.GetObjectByControl(back);
            Assert.Equal((9, "王五", ""), (back.Code, back.Name, back.Remark));
            eName.ValueItem = null;
            dcm.GetObjectByControl(back);
            Assert.Equal(-1, back.Code);

            // 表中没有的列、字典中没有的成员（如别的窗体复制来的数据）被跳过
            var dtCode = new DataTable();
            dtCode.Columns.Add("Code", typeof(int));
            DataRow drCode = dtCode.Rows.Add(3);
            dcm.SetDataRowToControl(drCode);
            Assert.Equal(3, eName.ValueItem);
            eName.Text = "赵六";
            eName.ValueItem = 6;
            dcm.GetDataRowByControl(ref drCode);
            Assert.Equal(6, drCode["Code"]);
            dcm.SetControlByDictionary(new Dictionary<string, object> { ["Remark"] = "贴" });
            Assert.Equal(("赵六", 6, "贴"), (eName.Text, eName.ValueItem, eRemark.Text));
        }

        [Fact]
        public void LoopItemVisitsTopItemsOfEveryStrip()
        {
            var ts1 = new ToolStrip();
            var drop = new ToolStripDropDownButton { Name = "drop" };
            drop.DropDownItems.Add(new ToolStripMenuItem { Name = "child" });
            ts1.Items.AddRange(new ToolStripItem[] { new ToolStripButton { Name = "a" }, drop });
            var ts2 = new ToolStrip();
            ts2.Items.Add(new ToolStripButton { Name = "b" });
            var names = new List<string>();
            ToolStripEx.LoopItem(item => names.Add(item.Name), ts1, ts2);
            Assert.Equal(new[] { "a", "drop", "b" }, names);
        }

        [Fact]
        public void TreeBuiltFromTreeModelsAndSearchedByLoopTreeNode()
        {
            var rows = new List<TreeItem>
            {
                new TreeItem("111", "11", "孙111"), new TreeItem("1", "", "根1"), new TreeItem("11", "1", "子11"),
                new TreeItem("2", null, "根2"), new TreeItem("21", "2", "子21"),
            };
            var tv = new TreeView();
            var added = new List<string>();
            tv.InitTreeViewData(rows, (node, m) => added.Add(m.Id));

            Assert.Equal(new[] { "1", "2" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Name));
            TreeNode deep = tv.Nodes["1"].Nodes["11"].Nodes["111"];
            Assert.Equal("孙111", deep.Text);
            Assert.Same(rows[0], deep.Tag);
            Assert.Equal(5, added.Count);

            var visited = new List<string>();
            Assert.False(tv.LoopTreeNode(n => { visited.Add(n.Name); return false; }));
            Assert.Equal(new[] { "1", "11", "111", "2", "21" }, visited);
            TreeNode found = null;
            Assert.True(tv.LoopTreeNode(n => (found = n).Name == "111"));
            Assert.Same(deep, found);
            Assert.True(tv.LoopTreeNode(n => (found = n).Name == "2"));
            Assert.Same(tv.Nodes["2"], found);
        }
    }
}
