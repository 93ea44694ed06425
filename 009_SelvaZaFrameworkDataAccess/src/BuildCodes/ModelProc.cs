namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// 模型的存储过程
    /// </summary>
    public class ModelProc
    {
        /// <summary>
        /// 存储过程
        /// </summary>
        public string ProcName { get; set; }
        /// <summary>
        /// 存储过程类型
        /// </summary>
        public string ProcType { get; set; }
        /// <summary>
        /// 存储过程备注
        /// </summary>
        public string ProcRemark { get; set; }
    }
}
