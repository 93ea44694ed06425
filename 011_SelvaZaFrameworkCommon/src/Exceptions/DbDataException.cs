using System;

namespace SelvaZa.Framework.Common.Exceptions
{
    /// <summary>
    /// 数据操作异常
    /// </summary>
    public class DbDataException : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message">错误信息</param>
        public DbDataException(string message)
            : base(message)
        {
        }
    }
}
