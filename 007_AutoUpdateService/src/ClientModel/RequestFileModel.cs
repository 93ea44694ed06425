namespace AutoUpdateService.ClientModel
{
    /// <summary>
    /// 文件请求的模型
    /// </summary>
    public class RequestFileModel
    {
        /// <summary>
        /// 请求文件的Id
        /// </summary>
        public long FileId { get; set; }
        /// <summary>
        /// 读取文件的起始地址
        /// </summary>
        public int StartPosition { get; set; }
        /// <summary>
        /// 读取文件的长度
        /// </summary>
        public int ReadFileLength { get; set; }
    }
}
