using System;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DbCore
{
    /// <summary>
    /// 只在查询条件表达式中使用的扩展方法
    /// </summary>
    public static class WhereEx
    {
        /// <summary>
        /// 字段 LIKE 匹配串（匹配串中的 % 与 _ 由调用方给出），如 s.WEx_Like(s.FormName, "%abc%")
        /// </summary>
        public static bool WEx_Like(this EntityBase entity, string column, string pattern)
        {
            throw new InvalidOperationException("WEx_Like 只能写在查询条件中");
        }
    }
}
