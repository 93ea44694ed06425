namespace SelvaZa.Win.Controls
{
    /// <summary>
    /// 表格列的类型（配置表中按名称保存，如 "TextBox"）
    /// </summary>
    public enum DgvColumnType
    {
        /// <summary>
        /// 文本列（默认）
        /// </summary>
        TextBox = 0,
        /// <summary>
        /// 复选框列
        /// </summary>
        CheckBox = 1,
    }
}
