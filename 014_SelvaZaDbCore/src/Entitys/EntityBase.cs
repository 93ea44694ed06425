using System;
using System.Collections.Generic;

namespace SelvaZa.DbCore.Entitys
{
    /// <summary>
    /// 实体基类
    /// 属性的 set 调用 SetFieldChanged 记下被赋值的字段，新增与修改只写这些字段
    /// </summary>
    [Serializable]
    public abstract class EntityBase
    {
        #region 字段变更

        private readonly HashSet<string> _ChangedFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 记下被赋值的字段
        /// </summary>
        /// <param name="fieldName">字段名（与 EntityAttribute.ColumnName 相同）</param>
        protected void SetFieldChanged(string fieldName)
        {
            _ChangedFields.Add(fieldName);
        }

        /// <summary>
        /// 字段是否被赋过值
        /// </summary>
        internal bool IsFieldChanged(string fieldName)
        {
            return _ChangedFields.Contains(fieldName);
        }

        /// <summary>
        /// 清除所有变更记录（从数据库读出之后）
        /// </summary>
        internal void ClearFieldChanged()
        {
            _ChangedFields.Clear();
        }

        #endregion
    }
}
