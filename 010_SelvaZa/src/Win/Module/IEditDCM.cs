namespace SelvaZa.Win.Module
{
    /// <summary>
    /// 可由 DCM 映射数据的编辑控件
    /// 显示值与存储值分开保存，并记下自上次 SetDefault 以来是否被改过
    /// </summary>
    public interface IEditDCM
    {
        /// <summary>
        /// 显示值
        /// </summary>
        object DisplayItem { get; set; }

        /// <summary>
        /// 存储值
        /// </summary>
        object ValueItem { get; set; }

        /// <summary>
        /// 显示值自上次 SetDefault 以来是否改过
        /// </summary>
        bool IsDisplayChanged { get; }

        /// <summary>
        /// 存储值自上次 SetDefault 以来是否改过
        /// </summary>
        bool IsValueChanged { get; }

        /// <summary>
        /// 恢复默认值（清空），并清除改过的标记
        /// </summary>
        void SetDefault();
    }
}
