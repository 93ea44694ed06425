using System;
using System.Text;

namespace SelvaZa.Framework.Common
{
    /// <summary>
    /// 拼接字符串的类(生成SQL文本与代码时使用)
    /// 带参数时按string.Format格式化,不带参数时按原文追加
    /// </summary>
    public class StringPlus
    {
        #region 私有变量
        /// <summary>
        /// 拼接的内容
        /// </summary>
        private StringBuilder _StrBuilder = new StringBuilder();

        /// <summary>
        /// 每级缩进的空格
        /// </summary>
        private const string _SpaceStr = "    ";
        #endregion

        #region 追加
        /// <summary>
        /// 追加文本
        /// </summary>
        /// <param name="text">文本或格式字符串</param>
        /// <param name="args">格式参数</param>
        public void Append(string text, params object[] args)
        {
            _StrBuilder.Append(FormatText(text, args));
        }

        /// <summary>
        /// 追加一个换行
        /// </summary>
        public void AppendLine()
        {
            _StrBuilder.AppendLine();
        }

        /// <summary>
        /// 追加文本并换行
        /// </summary>
        /// <param name="text">文本或格式字符串</param>
        /// <param name="args">格式参数</param>
        public void AppendLine(string text, params object[] args)
        {
            _StrBuilder.AppendLine(FormatText(text, args));
        }

        /// <summary>
        /// 按缩进级数追加文本
        /// </summary>
        /// <param name="spaceNum">缩进级数</param>
        /// <param name="text">文本或格式字符串</param>
        /// <param name="args">格式参数</param>
        public void AppendSpace(int spaceNum, string text, params object[] args)
        {
            AppendSpaceStr(spaceNum);
            _StrBuilder.Append(FormatText(text, args));
        }

        /// <summary>
        /// 按缩进级数追加文本并换行
        /// </summary>
        /// <param name="spaceNum">缩进级数</param>
        /// <param name="text">文本或格式字符串</param>
        /// <param name="args">格式参数</param>
        public void AppendSpaceLine(int spaceNum, string text, params object[] args)
        {
            AppendSpaceStr(spaceNum);
            _StrBuilder.AppendLine(FormatText(text, args));
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 有参数时格式化,否则原样返回(文本中的大括号不作转义)
        /// </summary>
        private static string FormatText(string text, object[] args)
        {
            if (args == null || args.Length == 0) return text;
            return string.Format(text, args);
        }

        /// <summary>
        /// 追加缩进
        /// </summary>
        private void AppendSpaceStr(int spaceNum)
        {
            for (int i = 0; i < spaceNum; i++)
            {
                _StrBuilder.Append(_SpaceStr);
            }
        }

        /// <summary>
        /// 返回拼接的字符串
        /// </summary>
        public override string ToString()
        {
            return _StrBuilder.ToString();
        }
        #endregion
    }
}
