/*
 * Builds a SQL where clause, its named parameters, order-by items and paging settings through a
 * fluent chain. A field is chosen first with Add, And, Or or BracketLeft. A comparison then
 * appends "field operator parameter", prefixed by the pending connector unless the text is empty
 * or ends with "(". Each value becomes a new parameter named sign + "sp" + running index, so
 * ParamSignStr must be set before any value is added. A subclass's Clone creates its own instance
 * and calls CloneISearch, which copies every piece of state into new collections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelvaZa.Framework.Common.Models.SearchModels;

namespace SelvaZa.Framework.Common.Models
{
    /// <summary>
    /// 查询条件类:拼写Where条件、参数、排序与分页,各数据库的查询类继承它(由DAL创建,带该库的参数符号)
    /// 用法: search.Add("A").Equal(1).Or("B").LikeFull("x").AddGroup().And("C").In(1, 2);
    /// 得到: where (A=?sp1 or B like ?sp2) and C in (?sp3,?sp4)
    /// 第一个条件与左括号后的条件不加连接词;每个值都是参数,参数名为 参数符号+sp+序号
    /// (不带下划线,不会与BuildSQL的 参数符号+字段_序号 重名),克隆保留序号,克隆后再加的条件不会重名
    /// </summary>
    public abstract class ISearch
    {
        #region 私有变量
        /// <summary>
        /// 条件文本(不含where)
        /// </summary>
        private StringBuilder _WhereText = new StringBuilder();
        /// <summary>
        /// 参数:参数名(带参数符号) - 值
        /// </summary>
        private Dictionary<string, object> _ParamDict = new Dictionary<string, object>();
        /// <summary>
        /// 排序项
        /// </summary>
        private List<string> _OrderByList = new List<string>();
        /// <summary>
        /// 参数符号
        /// </summary>
        private string _ParamSignStr;
        /// <summary>
        /// 参数序号
        /// </summary>
        private int _ParamIndex;
        /// <summary>
        /// 当前字段
        /// </summary>
        private string _FieldName;
        /// <summary>
        /// 下一个条件的连接词
        /// </summary>
        private SearchLinkEnum _NextLink = SearchLinkEnum.And;
        /// <summary>
        /// 0 means unset. Clear resets both paging values to 0, which turns paging off.
        /// </summary>
        private int _OnePage;
        private int _PageNo;
        private int _RecordCount;

        /// <summary>
        /// 参数名中序号前的文字
        /// </summary>
        private const string _ParamNamePrefix = "sp";
        #endregion

        #region 属性
        /// <summary>
        /// 条件文本(不含where),也可直接写入完整的SQL语句(供ExecuteBySQL、GetDataTable(ISearch)执行)
        /// </summary>
        public StringBuilder WhereText
        {
            // Returns the live builder, so text appended through it becomes part of the condition
            // and changes where AppendLink puts connectors.
            get { return _WhereText; }
        }

        /// <summary>
        /// " where 条件",没有条件时为空字符串
        /// </summary>
        public string WhereTextStr
        {
            get
            {
                // Example: text "A=?sp1" gives " where A=?sp1". The leading space lets the result
                // follow a table name directly.
                if (_WhereText.Length == 0) return string.Empty;
                return " where " + _WhereText.ToString();
            }
        }

        /// <summary>
        /// " order by 排序",没有排序时为空字符串
        /// </summary>
        public string OrderByTextStr
        {
            get
            {
                if (_OrderByList.Count == 0) return string.Empty;
                // Example: OrderByAsc("A") then OrderByDesc("B") gives " order by A asc,B desc".
                return " order by " + string.Join(",", _OrderByList.ToArray());
            }
        }

        /// <summary>
        /// 参数:参数名(带参数符号) - 值
        /// </summary>
        public Dictionary<string, object> ParamDict
        {
            get { return _ParamDict; }
        }

        /// <summary>
        /// 参数符号(如MySQL为?,SQLServer为@)
        /// </summary>
        public string ParamSignStr
        {
            get { return _ParamSignStr; }
            // Parameter names already created keep the old sign, so set this before adding any
            // value.
            set { _ParamSignStr = value; }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int OnePage
        {
            get { return _OnePage; }
            set { _OnePage = value; }
        }

        /// <summary>
        /// 页码(从1开始)
        /// </summary>
        public int PageNo
        {
            get { return _PageNo; }
            set { _PageNo = value; }
        }

        /// <summary>
        /// 是否分页:每页条数与页码都大于0时分页
        /// </summary>
        public bool IsUsePage
        {
            get { return _OnePage > 0 && _PageNo > 0; }
        }

        /// <summary>
        /// 分页查询后的总记录数
        /// </summary>
        public int RecordCount
        {
            get { return _RecordCount; }
            set { _RecordCount = value; }
        }
        #endregion

        #region 字段与连接词
        /// <summary>
        /// 以"并且"加一个字段的条件(第一个条件不加连接词)
        /// </summary>
        /// <param name="fieldName">字段名</param>
        public ISearch Add(string fieldName)
        {
            // Add is only And. The rule that the first condition gets no connector comes from
            // AppendLink, not from here.
            return And(fieldName);
        }

        /// <summary>
        /// 以"并且"加一个字段的条件
        /// </summary>
        /// <param name="fieldName">字段名</param>
        public ISearch And(string fieldName)
        {
            // Only the connector and field are recorded. Nothing is written until a comparison or
            // In runs, so calling And twice keeps the last field.
            _NextLink = SearchLinkEnum.And;
            _FieldName = fieldName;
            return this;
        }

        /// <summary>
        /// 以"或者"加一个字段的条件
        /// </summary>
        /// <param name="fieldName">字段名</param>
        public ISearch Or(string fieldName)
        {
            _NextLink = SearchLinkEnum.Or;
            _FieldName = fieldName;
            return this;
        }

        /// <summary>
        /// 下一个条件(或左括号)以"并且"连接
        /// </summary>
        public ISearch And()
        {
            // Sets the connector without changing the field, for example before BracketLeft.
            _NextLink = SearchLinkEnum.And;
            return this;
        }

        /// <summary>
        /// 把已有的条件括成一组,之后的条件与该组相连
        /// </summary>
        public ISearch AddGroup()
        {
            // Example: "A=?sp1 or B like ?sp2" becomes "(A=?sp1 or B like ?sp2)". On empty text
            // nothing is added, so no "()" appears.
            if (_WhereText.Length > 0)
            {
                _WhereText.Insert(0, "(");
                _WhereText.Append(")");
            }
            return this;
        }

        /// <summary>
        /// 加左括号,并以该字段开始括号内的条件
        /// </summary>
        /// <param name="fieldName">字段名</param>
        public ISearch BracketLeft(string fieldName)
        {
            // The connector goes before the "(". Because the text then ends with "(", the first
            // condition inside the bracket gets no connector.
            AppendLink();
            _WhereText.Append("(");
            _FieldName = fieldName;
            return this;
        }

        /// <summary>
        /// 加右括号
        /// </summary>
        public ISearch BracketRight()
        {
            // Each BracketLeft must be closed with this call; bracket counts are not tracked.
            _WhereText.Append(")");
            return this;
        }
        #endregion

        #region 比较
        /// <summary>
        /// 等于
        /// </summary>
        public ISearch Equal(object value)
        {
            return AddCondition("=", value);
        }

        /// <summary>
        /// 不等于
        /// </summary>
        public ISearch EqualNot(object value)
        {
            return AddCondition("<>", value);
        }

        /// <summary>
        /// 大于等于
        /// </summary>
        public ISearch GreaterThenEqual(object value)
        {
            return AddCondition(">=", value);
        }

        /// <summary>
        /// 小于
        /// </summary>
        public ISearch LessThan(object value)
        {
            return AddCondition("<", value);
        }

        /// <summary>
        /// 包含(like %值%)
        /// </summary>
        public ISearch LikeFull(string value)
        {
            // The % wildcards go into the parameter value, not into the SQL text: LikeFull("x")
            // stores "%x%" under the next sp name.
            return AddCondition(" like ", "%" + value + "%");
        }

        /// <summary>
        /// 以值开头(like 值%)
        /// </summary>
        public ISearch LikeRight(string value)
        {
            // LikeRight("x") stores "x%", which matches values that start with x.
            return AddCondition(" like ", value + "%");
        }

        /// <summary>
        /// 在值列表中(in (...)),枚举按其数值
        /// </summary>
        public ISearch In(params object[] values)
        {
            // Example with sign "?" and index at 2: In(1, 2) on field C appends "C in
            // (?sp3,?sp4)". An empty array yields "C in ()".
            AppendLink();
            _WhereText.AppendFormat("{0} in (", _FieldName);
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0) _WhereText.Append(",");
                _WhereText.Append(AddParam(values[i]));
            }
            _WhereText.Append(")");
            return this;
        }
        #endregion

        #region 排序
        /// <summary>
        /// 按字段升序
        /// </summary>
        public ISearch OrderByAsc(string fieldName)
        {
            // Items are kept in call order, which is also their sort priority.
            _OrderByList.Add(fieldName + " asc");
            return this;
        }

        /// <summary>
        /// 按字段降序
        /// </summary>
        public ISearch OrderByDesc(string fieldName)
        {
            _OrderByList.Add(fieldName + " desc");
            return this;
        }
        #endregion

        #region 清空与克隆
        /// <summary>
        /// 清空条件、参数、排序与分页
        /// </summary>
        public void Clear()
        {
            // ParamSignStr is kept, so a cleared object can be reused with the same database.
            _WhereText.Clear();
            _ParamDict.Clear();
            _OrderByList.Clear();
            _ParamIndex = 0;
            _FieldName = null;
            _NextLink = SearchLinkEnum.And;
            _OnePage = 0;
            _PageNo = 0;
            _RecordCount = 0;
        }

        /// <summary>
        /// 返回一个同类型的克隆
        /// </summary>
        public abstract ISearch Clone();

        /// <summary>
        /// 把当前的条件、参数(含序号)、排序与分页复制到新对象
        /// </summary>
        /// <param name="newObj">新对象</param>
        protected void CloneISearch(ISearch newObj)
        {
            // New collections are made, so later changes to either object do not reach the other.
            // The dictionary entries are copied one by one.
            newObj._WhereText = new StringBuilder(_WhereText.ToString());
            newObj._ParamDict = new Dictionary<string, object>(_ParamDict);
            newObj._OrderByList = new List<string>(_OrderByList);
            newObj._ParamSignStr = _ParamSignStr;
            // Copying the index makes the clone continue the numbering: after sp4 it adds sp5, so
            // names stay unique within the clone.
            newObj._ParamIndex = _ParamIndex;
            newObj._FieldName = _FieldName;
            newObj._NextLink = _NextLink;
            newObj._OnePage = _OnePage;
            newObj._PageNo = _PageNo;
            newObj._RecordCount = _RecordCount;
        }

        /// <summary>
        /// 条件与排序:WhereTextStr + OrderByTextStr
        /// </summary>
        public override string ToString()
        {
            return WhereTextStr + OrderByTextStr;
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 加一个"字段 运算符 参数"的条件
        /// </summary>
        private ISearch AddCondition(string operatorStr, object value)
        {
            AppendLink();
            // Example: with field "A", Equal(1) on empty text writes "A=?sp1". The field is not
            // cleared, so a second comparison reuses it.
            _WhereText.Append(_FieldName).Append(operatorStr).Append(AddParam(value));
            return this;
        }

        /// <summary>
        /// 加连接词:第一个条件与左括号之后不加
        /// </summary>
        private void AppendLink()
        {
            // The connector is skipped when the text is empty or ends with "(". The pending
            // connector then falls back to And, so Or affects only the very next condition.
            if (_WhereText.Length > 0 && _WhereText[_WhereText.Length - 1] != '(')
            {
                _WhereText.Append(_NextLink == SearchLinkEnum.Or ? " or " : " and ");
            }
            _NextLink = SearchLinkEnum.And;
        }

        /// <summary>
        /// 加一个参数并返回参数名;空值为DBNull,枚举取其数值
        /// </summary>
        private string AddParam(object value)
        {
            // The index is raised before use, so numbering starts at 1. Clear resets it to 0.
            _ParamIndex++;
            string paramName = string.Format("{0}{1}{2}", _ParamSignStr, _ParamNamePrefix, _ParamIndex);
            if (value == null)
            {
                // null becomes DBNull.Value for the ADO.NET parameter, so Equal(null) still writes
                // "=" with a DBNull parameter.
                value = DBNull.Value;
            }
            else if (value is Enum)
            {
                // Enums are stored as their underlying integral type; for example, an int-backed
                // enum value becomes an int.
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            // Dictionary.Add throws on a repeated name. The rising index prevents repeats within
            // one object.
            _ParamDict.Add(paramName, value);
            return paramName;
        }
        #endregion
    }
}
