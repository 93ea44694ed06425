using System;

namespace SelvaZa.Framework.Common.Exceptions
{
    /// <summary>
    /// 框架异常(配置、实体解析等错误)
    /// </summary>
    public class FrameworkException : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message">错误信息</param>
        public FrameworkException(string message)
            : base(message)
        {
        }
    }
}
