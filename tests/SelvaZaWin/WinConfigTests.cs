using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelvaZa.DBModel;
using SelvaZa.Win;
using SelvaZa.Win.Controls;
using SelvaZa.Win.DB;
using SelvaZa.Win.Extend;
using SelvaZa.Win.ExtendGridCombox;
using Xunit;

namespace Tests.SelvaZaWin
{
    /// <summary>
    /// 从 SelvaZa.Win 库的配置表建立 ComboxGrid（Sys_GridCombox）与表格列（Sys_GridColumn）
    /// </summary>
    public class WinConfigTests : BLLBase, IDisposable
    {
        const string ComboxForm = "TestComboxForm", GridForm = "TestGridForm";

        public WinConfigTests() { Dispose(); }

        public void Dispose()
        {
            foreach (var m in DB.Query(DB.CreateQuery<Sys_GridCombox>().WhereAnd(s => s.FormName == ComboxForm)).ToList(true))
                DB.Delete<Sys_GridCombox_Column>(s => s.MainId == m.Id);
            DB.Delete<Sys_GridCombox>(s => s.FormName == ComboxForm);
            DB.Delete<Sys_GridColumn>(s => s.FormName == GridForm);
        }

        static void ComboxColumn(string mainId, int index, string caption, string field, bool visible, string alignment = null)
        {
            DB.Insert(new Sys_GridCombox_Column { MainId = mainId, ColumnIndex = index, ColumnCaption = caption, FiledName = field, IsVisible = visible, Alignment = alignment, ColumnType = "TextBox" });
        }

        static void GridColumn(string dgv, int index, string name, string type, int width = 0, bool visible = true, bool readOnly = true, string alignment = null)
        {
            DB.Insert(new Sys_GridColumn { FormName = GridForm, DgvName = dgv, ColumnIndex = index, ColumnName = name, ColumnTitle = "T" + name, ColumnType = type, ColumnWidth = width, IsVisible = visible, IsReadOnly = readOnly, Alignment = alignment });
        }

        [Fact]
        public void InitCoBoxGridBindsConfiguredBoxesFromDatabase()
        {
            var main = new Sys_GridCombox { FormName = ComboxForm, TextBoxName = "txtGoods", IsUse = true, MaxRowCount = 5, ReturnTextField = "Name", RetrunTagField = "Code", AutoSizeColumnsMode = "AllCells", IsAutoSelected = true, IsSendTabKey = false };
            DB.Insert(main);
            ComboxColumn(main.Id, 2, "名称", "Name", true, "MiddleRight");
            ComboxColumn(main.Id, 1, "编号", "Code", false);
            var goods = new DataTable();
            goods.Columns.Add("Code");
            goods.Columns.Add("Name");
            goods.Rows.Add("G1", "pen");
            goods.Rows.Add("G2", "paper");
            goods.Rows.Add("G3", "ink");

            var frm = new FrmBase { Name = ComboxForm, Width = 500, Height = 400 };
            var txtGoods = new EditText { Name = "txtGoods", Left = 10, Top = 10 };
            var txtOther = new EditText { Name = "txtOther", Left = 10, Top = 40 };
            frm.Controls.AddRange(new Control[] { txtGoods, txtOther });
            Ui.Show(frm);
            var cg = new ComboxGrid();
            Func<string, object> source = s => { var v = goods.Clone(); foreach (DataRow r in goods.Select("Name LIKE '%" + s + "%'")) v.ImportRow(r); return v; };
            var args = frm.InitCoBoxGrid(cg, new ArgInitCoBoxGrid { Txt = txtGoods, GetDataSource = source }, new ArgInitCoBoxGrid { Txt = txtOther, GetDataSource = source });

            var a = Assert.Single(args);
            Assert.Same(txtGoods, a.TxtBox);
            Assert.Equal((5, DataGridViewAutoSizeColumnsMode.AllCells, false), (a.MaxRowCount, a.AutoSizeColumnsMode, a.IsSendTabKey));
            Assert.Equal(new[] { "Code", "Name" }, a.Columns.Select(c => c.ColumnFiled));
            Assert.Equal((false, DataGridViewContentAlignment.MiddleRight), (a.Columns[0].IsVisible, a.Columns[1].Alignment));

            Ui.TypeEnter(txtGoods, "p");
            Assert.True(cg.GridView.Visible);
            Assert.Equal(2, cg.GridView.Rows.Count);
            Assert.Equal(new[] { false, true }, cg.GridView.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
            txtGoods.Clear();
            Ui.TypeEnter(txtGoods, "i");
            Assert.Equal(("ink", "G3", false), (txtGoods.Text, txtGoods.ValueItem, cg.GridView.Visible));
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => cg.GetConfigArg(txtOther));

            Assert.Null(FormGridComboxEx.InitCoBoxGrid("NoSuchForm", cg, new ArgInitCoBoxGrid { Txt = txtOther }));
            frm.Close();
        }

        [Fact]
        public void FormLoadBuildsGridColumnsFromSysGridColumn()
        {
            GridColumn("dgvA", 3, "Hidden", "TextBox", visible: false);
            GridColumn("dgvA", 2, "IsOk", "CheckBox", readOnly: false);
            GridColumn("dgvA", 1, "Name", "TextBox", 100, alignment: "MiddleRight");
            GridColumn("dgvB", 1, "Code", "Unknown");
            GridColumn("dgvMissing", 1, "X", "TextBox");

            var frm = new FrmBase { Name = GridForm };
            var dgvA = new GridView { Name = "dgvA", ReadOnly = true };
            dgvA.Columns.Add("old", "old");
            var panel = new Panel();
            var dgvB = new GridView { Name = "dgvB" };
            panel.Controls.Add(dgvB);
            frm.Controls.AddRange(new Control[] { dgvA, panel });
            Ui.Show(frm);

            var cols = dgvA.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            Assert.Equal(new[] { "Name", "IsOk" }, cols.Select(c => c.Name));
            Assert.IsType<DataGridViewTextBoxColumn>(cols[0]);
            Assert.IsType<DataGridViewCheckBoxColumn>(cols[1]);
            Assert.Equal(("TName", "Name", 100, DataGridViewContentAlignment.MiddleRight, true, false),
                (cols[0].HeaderText, cols[0].DataPropertyName, cols[0].Width, cols[0].DefaultCellStyle.Alignment, cols[0].ReadOnly, cols[1].ReadOnly));
            Assert.Equal((false, DataGridViewAutoSizeColumnsMode.None), (dgvA.ReadOnly, dgvA.AutoSizeColumnsMode));

            var colB = Assert.Single(dgvB.Columns.Cast<DataGridViewColumn>());
            Assert.IsType<DataGridViewTextBoxColumn>(colB);
            Assert.Equal(DataGridViewAutoSizeColumnsMode.Fill, dgvB.AutoSizeColumnsMode);
            frm.Close();
        }
    }
}
