/*
 * Builds and runs the SELECT for a QueryCondition, into either entities or a DataTable, opening a
 * new connection on each call. CreateSelect copies the condition's parameters and, when paging,
 * first runs COUNT(*) to fill Total before appending LIMIT. Without paging, Total becomes the
 * number of rows read. Columns are selected in EntityInfo.Columns order, so reader positions match
 * column indexes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DbCore.Cores
{
    /// <summary>
    /// 查询（由 DbContext.Query 创建，调用 ToList 或 ToDataTable 时执行）
    /// SQL：SELECT 本表字段 FROM 本表 [joinSql] [WHERE 条件] [ORDER BY] [LIMIT 分页]
    /// </summary>
    public class QueryResult<T> where T : EntityBase, new()
    {
        private readonly DbContext _Db;
        private readonly QueryCondition<T> _Qc;
        private readonly string _JoinSql;

        internal QueryResult(DbContext db, QueryCondition<T> qc, string joinSql)
        {
            _Db = db;
            _Qc = qc;
            _JoinSql = joinSql;
        }

        #region 执行

        /// <summary>
        /// 查询为实体列表
        /// </summary>
        /// <param name="isClearChanged">为 true 时清除读出时记下的字段变更，之后修改只写再赋值的字段；
        /// 为 false 时所有读出的字段都记为已变更，修改时全部写回</param>
        public List<T> ToList(bool isClearChanged)
        {
            var list = new List<T>();
            using (MySqlConnection conn = _Db.Open())
            using (MySqlCommand cmd = CreateSelect(conn))
            using (MySqlDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    T m = new T();
                    // Reader position i is Columns[i], because the SELECT list is built from the
                    // same list in the same order.
                    for (int i = 0; i < _Qc.Info.Columns.Count; i++)
                        _Qc.Info.Columns[i].SetValue(m, dr.GetValue(i));
                    if (isClearChanged) m.ClearFieldChanged();
                    list.Add(m);
                }
            }
            // When paging, Total was already set by the count query and must not be replaced with
            // the page's row count.
            if (!IsPaged) _Qc.Total = list.Count;
            return list;
        }

        /// <summary>
        /// 查询为 DataTable（列为实体的字段）
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable dt = new DataTable(_Qc.Info.TableName);
            using (MySqlConnection conn = _Db.Open())
            using (MySqlCommand cmd = CreateSelect(conn))
            using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            if (!IsPaged) _Qc.Total = dt.Rows.Count;
            return dt;
        }

        #endregion

        #region 生成 SQL

        private bool IsPaged
        {
            get { return _Qc.PageSize > 0; }
        }

        private string FromText
        {
            get
            {
                // The join text goes straight after the table name, so its ON conditions come
                // before WHERE.
                string join = string.IsNullOrWhiteSpace(_JoinSql) ? string.Empty : " " + _JoinSql.Trim();
                return " FROM " + EntityInfo.Quote(_Qc.Info.TableName) + join + _Qc.WhereText;
            }
        }

        /// <summary>
        /// 生成查询命令；分页时先查总行数
        /// </summary>
        private MySqlCommand CreateSelect(MySqlConnection conn)
        {
            // The parameters are copied so the paging values stay out of the condition's
            // dictionary; otherwise a second execution would fail adding @PageStart again.
            var ps = new Dictionary<string, object>(_Qc.Params);
            // Columns are qualified with the table name, so same-named columns in joined tables do
            // not clash.
            string sql = "SELECT " + string.Join(", ", _Qc.Info.Columns.Select(s => _Qc.Info.FullName(s))) + FromText;
            if (_Qc.Orders.Count > 0) sql += " ORDER BY " + string.Join(", ", _Qc.Orders);
            if (IsPaged)
            {
                // Counts with the same FROM, join and WHERE but without ORDER BY or LIMIT, on the
                // same connection, before the page command is built.
                using (MySqlCommand count = _Db.CreateCommand(conn, "SELECT COUNT(*)" + FromText, _Qc.Params))
                {
                    _Qc.Total = Convert.ToInt32(count.ExecuteScalar());
                }
                sql += " LIMIT @PageStart, @PageSize";
                // Example: PageNo 3 with PageSize 20 gives offset 40; a PageNo of 0 or less is
                // treated as 1, giving offset 0.
                ps.Add("@PageStart", (Math.Max(_Qc.PageNo, 1) - 1) * _Qc.PageSize);
                ps.Add("@PageSize", _Qc.PageSize);
            }
            return _Db.CreateCommand(conn, sql, ps);
        }

        #endregion
    }
}
