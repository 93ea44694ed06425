using System;

namespace AutoUpdateService.ServerConfigModel
{
    /// <summary>
    /// 上传文件模型
    /// </summary>
    public class UploadFileModel
    {
        /// <summary>
        /// Each request carries one packet: FileStream holds its bytes, written at StartPosition,
        /// while FileStreamLength is the size of the whole file.
        /// </summary>
        string _RelativePath;
        /// <summary>
        /// 相对当前目录的相对路径
        /// </summary>
        public string RelativePath
        {
            // The getter normalizes the stored field itself, so the backslash is added at most
            // once. A null or empty value is returned as is, which places the file directly in the
            // update folder.
            get
            {
                //如果相对路径，不为空且不以"\"结尾，则添加一个"\"至相对路径
                if (!string.IsNullOrEmpty(_RelativePath) && (_RelativePath.Substring(_RelativePath.Length - 1) != @"\"))
                    _RelativePath += @"\";
                return _RelativePath;
            }
            set
            {
                _RelativePath = value;
            }
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件流
        /// </summary>
        public byte[] FileStream { get; set; }
        /// <summary>
        /// 文件流的起使位置
        /// </summary>
        public int StartPosition { get; set; }
        /// <summary>
        /// 标记是传输是否结束
        /// </summary>
        public bool IsFinish { get; set; }
        /// <summary>
        /// 上传文件的总长总
        /// </summary>
        public long FileStreamLength { get; set; }
        /// <summary>
        /// 文件上次修改时间
        /// </summary>
        public DateTime FileLastTime { get; set; }
        /// <summary>
        /// 当前包序号
        /// </summary>
        public int CurrentPackIndex { get; set; }
        /// <summary>
        /// 最大包序号
        /// </summary>
        public int MaxPackIndex { get; set; }
    }
}
