namespace SelvaZa.Framework.WinCommon.Components
{
    /// <summary>
    /// ComboxList 下拉表格的列配置
    /// </summary>
    public class ComBoxListColumn
    {
        /// <summary>
        /// 列标题
        /// </summary>
        public string FieldCaption { get; set; }
        /// <summary>
        /// 映射字段名（数据表的列名）
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 选中行时，该字段的值写入输入框的 Text
        /// </summary>
        public bool IsReturnText { get; set; }
        /// <summary>
        /// 选中行时，该字段的值写入输入框的 Tag
        /// </summary>
        public bool IsReturnTag { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsVisible { get; set; } = true;
    }
}
