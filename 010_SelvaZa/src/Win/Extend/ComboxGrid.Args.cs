using System;
using System.Windows.Forms;
using SelvaZa.Win.Controls;

namespace SelvaZa.Win.Extend
{
    /// <summary>
    /// ComboxGrid的列配置
    /// </summary>
    public class ComboxGridColumn
    {
        /// <summary>
        /// 列标题
        /// </summary>
        public string ColumnCaption { get; set; }
        /// <summary>
        /// 映射字段名
        /// </summary>
        public string ColumnFiled { get; set; }
        /// <summary>
        /// 列宽
        /// </summary>
        public int ColumnWidth { get; set; }
        /// <summary>
        /// 数据格式 0.00 
        /// </summary>
        public string ColumnFormat { get; set; }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public DataGridViewContentAlignment Alignment { get; set; }
        /// <summary>
        /// NotSet (0) leaves the grid column's own auto-size mode in place.
        /// </summary>
        public DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }
        /// <summary>
        /// Passed to GridView.CreateColumn to choose the kind of column that is built.
        /// </summary>
        public DgvColumnType ColumnType { get; set; }
        /// <summary>
        /// 获取或设置是否显示。
        /// </summary>
        public bool IsVisible { get; set; } = true;

        public ComboxGridColumn() { }
        /// <summary>
        /// Width, format, alignment and auto-size stay at zero or null here, and those values keep
        /// the grid's defaults.
        /// </summary>
        public ComboxGridColumn(string fieldName, string caption, bool isVisible = true)
        {
            this.ColumnFiled = fieldName;
            this.ColumnCaption = caption;
            this.IsVisible = isVisible;
        }
    }

    /// <summary>
    /// Settings for one text box. ComboxGrid keys them by TxtBox when they are passed to InitArgs.
    /// </summary>
    public class ComboxGridArgs
    {
        /// <summary>
        /// Used as the dictionary key, so it must not be null. A later args object for the same box
        /// replaces the earlier one.
        /// </summary>
        public EditText TxtBox { get; set; }
        /// <summary>
        /// 列的配置
        /// </summary>
        public ComboxGridColumn[] Columns { get; set; }
        /// <summary>
        /// 指定返回的文本数据映射字段，来自于 bindingSource 。
        /// </summary>
        public string ReturnTextField { get; set; }
        /// <summary>
        /// 指定返回的Save 的映射字段，来自于 bindingSource 。
        /// </summary>
        public string RetrunTagField { get; set; }
        /// <summary>
        /// 最大显示行数
        /// </summary>
        public int MaxRowCount { get; set; } = 10;
        /// <summary>
        /// 指定数据源
        /// </summary>
        public Func<string, object> GetDataSourceHandle { get; set; }
        /// <summary>
        /// 没有匹配到，任意按键出发弹出框
        /// </summary>
        public bool IsAnyKeyShow { get; set; }
        /// <summary>
        /// 开始显示最小长度
        /// </summary>
        public int KeyPressMinlength { get; set; }
        /// <summary>
        /// 单行自动完成
        /// </summary>
        public bool IsAutoSelected { get; set; } = true;
        /// <summary>
        /// 回车键执行Tab
        /// </summary>
        public bool IsSendTabKey { get; set; } = true;
        /// <summary>
        /// 列宽设置
        /// </summary>
        public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode { get;internal set; }
        /// <summary>
        /// 位置改变了
        /// </summary>
        internal bool LocationChanged { get; set; }
    }
}
