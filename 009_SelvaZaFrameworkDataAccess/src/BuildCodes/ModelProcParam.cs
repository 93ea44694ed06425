namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// 模型存储过程的参数
    /// </summary>
    public class ModelProcParam
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string ParamName { get; set; }
        /// <summary>
        /// 参数类型
        /// </summary>
        public string ParamOutType { get; set; }
        /// <summary>
        /// 参数数据类型
        /// </summary>
        public string ParamDataType { get; set; }
        /// <summary>
        /// 参数长度
        /// </summary>
        public int ParamLength { get; set; }
        /// <summary>
        /// 参数备注
        /// </summary>
        public string ParamRemark { get; set; }
    }
}
