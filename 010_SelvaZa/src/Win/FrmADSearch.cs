/*
 * Collects search conditions on a grid's searchable columns and runs them as one parameterized
 * query. Load fills the field list from BLLObj.GetSearchColumns and the compare and connector
 * lists from the name arrays. Each Add checks the typed value and records a Sys_ADRecord_Detail
 * plus a display line. OK folds all conditions into a WHERE clause left to right, calls
 * BLLObj.Search, stores the table in Result and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using SelvaZa.DBModel;
using SelvaZa.Utils.Helpers;
using SelvaZa.Win.DB;

namespace SelvaZa.Win
{
    /// <summary>
    /// 高级搜索：在表格可搜索（IsAdSearch）的列上逐条添加条件（以“并且/或者”连接），搜索结果放在 Result
    /// 条件的字段、比较符、值、连接符与数据类型记在 Sys_ADRecord_Detail 中（不保存）
    /// </summary>
    public partial class FrmADSearch : FrmBase
    {
        #region 比较符与连接符

        /// <summary>
        /// Each sign array is parallel to its name array. The combo shows the names, and its
        /// SelectedIndex picks the sign, so the two arrays must keep the same order and length.
        /// </summary>
        private static readonly string[] CompareSigns = { "=", "<>", ">", ">=", "<", "<=", "LIKE" };
        private static readonly string[] CompareNames = { "等于", "不等于", "大于", "大于等于", "小于", "小于等于", "包含" };
        private static readonly string[] ConnectorSigns = { "AND", "OR" };
        private static readonly string[] ConnectorNames = { "并且", "或者" };

        #endregion

        private readonly ADSearchBLL BLLObj = new ADSearchBLL();
        /// <summary>
        /// Kept in step with lstCondition: both grow together on Add and are emptied together on
        /// Clear.
        /// </summary>
        private readonly List<Sys_ADRecord_Detail> _Conditions = new List<Sys_ADRecord_Detail>();
        private readonly string _FormName;
        private readonly string _DgvName;
        private readonly Type _ModelType;
        private readonly string _JoinSql;

        /// <param name="formName">窗体名（Sys_GridColumn.FormName）</param>
        /// <param name="dgvName">表格名（Sys_GridColumn.DgvName）</param>
        /// <param name="modelType">查询的实体（表）</param>
        /// <param name="joinSql">跟在本表之后的关联语句</param>
        public FrmADSearch(string formName, string dgvName, Type modelType, string joinSql)
        {
            InitializeComponent();
            _FormName = formName;
            _DgvName = dgvName;
            _ModelType = modelType;
            _JoinSql = joinSql;
        }

        /// <summary>
        /// 搜索的结果
        /// </summary>
        public DataTable Result { get; private set; }

        private void FrmADSearch_Load(object sender, EventArgs e)
        {
            cboField.DisplayMember = nameof(Sys_GridColumn.ColumnTitle);
            cboField.DataSource = BLLObj.GetSearchColumns(_FormName, _DgvName);
            cboCompare.Items.AddRange(CompareNames);
            cboCompare.SelectedIndex = 0;
            cboConnector.Items.AddRange(ConnectorNames);
            cboConnector.SelectedIndex = 0;
        }

        #region 条件

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when GetSearchColumns returned no columns.
            var col = cboField.SelectedItem as Sys_GridColumn;
            if (col == null)
            {
                ShowMessage("没有可搜索的列"); return;
            }
            // OrderNo is the position in the list, starting at 0. The first condition still stores
            // a connector, but btnOK ignores it because the clause is empty at that point.
            var d = new Sys_ADRecord_Detail
            {
                FieldName = col.ColumnName,
                CompareSignStr = CompareSigns[cboCompare.SelectedIndex],
                SearchValue = txtValue.Text,
                ConnectorSignStr = ConnectorSigns[cboConnector.SelectedIndex],
                DataTypeStr = col.DataType,
                OrderNo = _Conditions.Count,
            };
            // This only checks the value; the converted value is discarded and computed again in
            // btnOK_Click.
            if (!TryGetValue(d, out _))
            {
                ShowMessage(string.Format("{0} 的值须为 {1} 类型", col.ColumnTitle, d.DataTypeStr)); return;
            }
            // 第一个条件不带连接符
            string connector = _Conditions.Count == 0 ? string.Empty : cboConnector.Text + " ";
            _Conditions.Add(d);
            // The display line uses the Chinese names from the combos, while the stored detail
            // holds the SQL signs.
            lstCondition.Items.Add(connector + col.ColumnTitle + " " + cboCompare.Text + " " + d.SearchValue);
            txtValue.Clear();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            _Conditions.Clear();
            lstCondition.Items.Clear();
        }

        /// <summary>
        /// 条件的值按列的数据类型（System 下的类型名，如 Int32、DateTime；没有时为字符串）转换；“包含”为 %值%
        /// </summary>
        private static bool TryGetValue(Sys_ADRecord_Detail d, out object value)
        {
            value = null;
            if (d.CompareSignStr == "LIKE")
            {
                value = "%" + d.SearchValue + "%";
                return true;
            }
            // A blank type means string. Otherwise the name is looked up as System.<name>,
            // ignoring case, so "int32" resolves to Int32. An unknown name falls back to string.
            Type type = StringHelper.IsEmpty(d.DataTypeStr) ? typeof(string) : Type.GetType("System." + d.DataTypeStr.Trim(), false, true) ?? typeof(string);
            try
            {
                // This uses the current culture. An empty box for an Int32 column throws
                // FormatException and returns false.
                value = Convert.ChangeType(d.SearchValue, type, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// 带表名、加反引号的字段名；字段名中已有表名（含 .）时按其所写
        /// </summary>
        private string FieldSql(string fieldName)
        {
            // With model type Sys_User, "Name" becomes `Sys_User`.`Name` and "u.Name" becomes
            // `u`.`Name`. Every dot-separated part is quoted.
            string[] parts = fieldName.Contains(".") ? fieldName.Split('.') : new[] { _ModelType.Name, fieldName };
            // Existing backticks are trimmed so an already quoted name is not quoted twice. Inner
            // backticks are doubled.
            return string.Join(".", parts.Select(s => "`" + s.Trim().Trim('`').Replace("`", "``") + "`"));
        }

        #endregion

        #region 搜索

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_Conditions.Count == 0)
            {
                ShowMessage("请先添加搜索条件"); return;
            }
            var where = new System.Text.StringBuilder();
            var ps = new Dictionary<string, object>();
            foreach (var d in _Conditions)
            {
                // The boolean result is ignored because each detail passed this check when it was
                // added.
                TryGetValue(d, out object value);
                // Naming by ps.Count gives @ad0, @ad1 and so on, each unique and in condition
                // order.
                string name = "@ad" + ps.Count;
                ps.Add(name, value);
                // 按列出的顺序从左到右连接：前面所有条件作为一组，再与这一条相连
                if (where.Length > 0) where.Insert(0, '(').Append(") ").Append(d.ConnectorSignStr).Append(' ');
                where.Append(FieldSql(d.FieldName)).Append(' ').Append(d.CompareSignStr).Append(' ').Append(name);
            }
            try
            {
                // Only field names and signs go into the text; every value goes through ps.
                Result = BLLObj.Search(_ModelType, _JoinSql, where.ToString(), ps);
            }
            catch (DbException ex)
            {
                // On a database error, or when no condition was given, the dialog stays open and
                // Result keeps its earlier value.
                ShowMessage("搜索失败：" + ex.Message); return;
            }
            // Setting DialogResult on a modal form closes it, so callers read Result only after an
            // OK result.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion
    }
}
