/*
 * Collects a typed query's conditions, sort order, parameters and paging settings. WhereAnd and
 * OrderBy translate lambdas through WhereBuilder. QueryResult later reads these lists to build and
 * run the SELECT, and it writes Total back here.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DbCore.Cores
{
    /// <summary>
    /// 查询条件（由 DbContext.CreateQuery 创建）
    /// </summary>
    public class QueryCondition<T> where T : EntityBase, new()
    {
        #region 内部数据

        internal readonly EntityInfo Info = EntityInfo.Get(typeof(T));
        internal readonly List<string> Wheres = new List<string>();
        internal readonly List<string> Orders = new List<string>();
        internal readonly Dictionary<string, object> Params = new Dictionary<string, object>();

        internal QueryCondition() { }

        #endregion

        #region 分页

        /// <summary>
        /// 页码，从 1 开始（PageSize 大于 0 时分页）
        /// </summary>
        public int PageNo { get; set; } = 1;

        /// <summary>
        /// 每页行数，0 为不分页
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 查询后的总行数（分页时为所有页的行数）
        /// </summary>
        public int Total { get; internal set; }

        #endregion

        #region 条件与排序

        /// <summary>
        /// 加一个条件，与已有的条件以 AND 连接
        /// </summary>
        public QueryCondition<T> WhereAnd(Expression<Func<T, bool>> predicate)
        {
            // A top-level OR comes back wrapped in parentheses, so joining fragments with AND
            // keeps its grouping.
            Wheres.Add(WhereBuilder.ToSql(predicate, Info, Params));
            return this;
        }

        /// <summary>
        /// 按字段升序排序，可连续调用，先加的优先
        /// </summary>
        public QueryCondition<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            // Only ascending order is produced, and a selector that is not an entity field throws
            // NotSupportedException.
            Orders.Add(WhereBuilder.ColumnOf(keySelector, Info) + " ASC");
            return this;
        }

        #endregion

        /// <summary>
        /// " WHERE ..."，没有条件时为空
        /// </summary>
        internal string WhereText
        {
            // Example: two conditions a and b give " WHERE a AND b".
            get { return Wheres.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", Wheres); }
        }
    }
}
