/*
 * Entry point for MySQL access to entities. It builds query objects, runs existence checks and
 * raw-condition table queries, and generates INSERT, UPDATE and DELETE from entity metadata. Each
 * operation opens its own connection through Open, builds a parameterised command with
 * CreateCommand, and disposes both when done. Insert and Update write only the fields the entity
 * reports as changed. Delete, QueryExist and queries translate lambdas with WhereBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using MySql.Data.MySqlClient;
using SelvaZa.DbCore.Cores;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DbCore
{
    /// <summary>
    /// 实体的数据库操作（MySQL / MariaDB）
    /// 表名为实体类名，字段名取自 EntityAttribute.ColumnName
    /// </summary>
    public class DbContext
    {
        private readonly string _ConnectionString;

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="connectionString">MySql 连接串</param>
        public DbContext(string connectionString)
        {
            _ConnectionString = connectionString;
        }

        #region 查询

        /// <summary>
        /// 创建查询条件
        /// </summary>
        public QueryCondition<T> CreateQuery<T>() where T : EntityBase, new()
        {
            // Only creates an empty condition; the database is not touched.
            return new QueryCondition<T>();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="qc">查询条件</param>
        /// <param name="joinSql">跟在本表之后的关联语句（如 "INNER JOIN `Sys_Role` ON `Sys_Role`.`Id` = `Sys_Role_Menu`.`RoleId`"），
        /// 只用来关联与筛选，查出的仍是本表的字段；本表不能另起别名</param>
        public QueryResult<T> Query<T>(QueryCondition<T> qc, string joinSql = null) where T : EntityBase, new()
        {
            // Execution is deferred: the SQL runs each time ToList or ToDataTable is called.
            return new QueryResult<T>(this, qc, joinSql);
        }

        /// <summary>
        /// 是否存在满足条件的记录
        /// </summary>
        public bool QueryExist<T>(Expression<Func<T, bool>> predicate) where T : EntityBase, new()
        {
            EntityInfo info = EntityInfo.Get(typeof(T));
            var ps = new Dictionary<string, object>();
            // LIMIT 1 stops at the first match, and no join is used here.
            string sql = "SELECT 1 FROM " + EntityInfo.Quote(info.TableName) + " WHERE " + WhereBuilder.ToSql(predicate, info, ps) + " LIMIT 1";
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = CreateCommand(conn, sql, ps))
            {
                // ExecuteScalar returns null when no row matches, so any returned value means a
                // match exists.
                return cmd.ExecuteScalar() != null;
            }
        }

        /// <summary>
        /// 按条件文本查询（高级搜索用）：SELECT 本表字段 FROM 本表 [joinSql] [WHERE whereSql]
        /// </summary>
        /// <param name="entityType">实体类型（表）</param>
        /// <param name="joinSql">跟在本表之后的关联语句，可为空</param>
        /// <param name="whereSql">条件文本，值须写成参数，可为空</param>
        /// <param name="ps">条件中的参数</param>
        public DataTable QueryTable(Type entityType, string joinSql, string whereSql, Dictionary<string, object> ps)
        {
            EntityInfo info = EntityInfo.Get(entityType);
            // whereSql and joinSql are inserted as given; only the values in ps are bound as
            // parameters.
            string sql = "SELECT " + string.Join(", ", info.Columns.Select(s => info.FullName(s)))
                + " FROM " + EntityInfo.Quote(info.TableName)
                + (string.IsNullOrWhiteSpace(joinSql) ? string.Empty : " " + joinSql.Trim())
                + (string.IsNullOrWhiteSpace(whereSql) ? string.Empty : " WHERE " + whereSql);
            DataTable dt = new DataTable(info.TableName);
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = CreateCommand(conn, sql, ps ?? new Dictionary<string, object>()))
            using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            return dt;
        }

        #endregion

        #region 新增、修改、删除

        /// <summary>
        /// 新增，只写赋过值的字段；唯一的字符串主键为空时先赋一个新的 Guid
        /// </summary>
        public DbResult Insert<T>(T entity) where T : EntityBase
        {
            EntityInfo info = EntityInfo.Get(entity.GetType());
            // The "N" format gives 32 hex digits without hyphens. The key is assigned before the
            // changed columns are collected, so the new key is written too if the setter records
            // the change as EntityBase expects.
            if (info.Keys.Count == 1 && info.Keys[0].Property.PropertyType == typeof(string)
                && string.IsNullOrEmpty(info.Keys[0].Property.GetValue(entity) as string))
                info.Keys[0].Property.SetValue(entity, Guid.NewGuid().ToString("N"));

            // Columns that were never assigned are left out of the statement, so the table's own
            // defaults apply to them.
            var cols = info.Columns.Where(s => entity.IsFieldChanged(s.ColumnName)).ToList();
            var ps = new Dictionary<string, object>();
            // Parameter @vi belongs to cols[i], and null values become DBNull through GetValue.
            for (int i = 0; i < cols.Count; i++) ps.Add("@v" + i, cols[i].GetValue(entity));
            string sql = "INSERT INTO " + EntityInfo.Quote(info.TableName)
                + " (" + string.Join(", ", cols.Select(s => EntityInfo.Quote(s.ColumnName))) + ")"
                + " VALUES (" + string.Join(", ", ps.Keys) + ")";
            return Execute(sql, ps);
        }

        /// <summary>
        /// 按主键修改，只写赋过值的非主键字段；没有这样的字段时不执行，影响行数为 0
        /// </summary>
        public DbResult Update<T>(T entity) where T : EntityBase
        {
            EntityInfo info = EntityInfo.Get(entity.GetType());
            if (info.Keys.Count == 0) throw new InvalidOperationException(info.TableName + " 没有主键，不能修改");
            // Key columns are left out of SET even when changed; they only identify the row.
            var cols = info.Columns.Where(s => !s.IsPrimaryKey && entity.IsFieldChanged(s.ColumnName)).ToList();
            // Returns without opening a connection.
            if (cols.Count == 0) return new DbResult(0);

            var ps = new Dictionary<string, object>();
            var sets = new List<string>();
            var keys = new List<string>();
            foreach (var col in cols)
            {
                // Numbering continues across both loops; for example, two changed fields and one
                // key use @v0 and @v1 in SET and @v2 in WHERE.
                ps.Add("@v" + ps.Count, col.GetValue(entity));
                sets.Add(EntityInfo.Quote(col.ColumnName) + " = @v" + (ps.Count - 1));
            }
            foreach (var key in info.Keys)
            {
                ps.Add("@v" + ps.Count, key.GetValue(entity));
                keys.Add(EntityInfo.Quote(key.ColumnName) + " = @v" + (ps.Count - 1));
            }
            string sql = "UPDATE " + EntityInfo.Quote(info.TableName) + " SET " + string.Join(", ", sets)
                + " WHERE " + string.Join(" AND ", keys);
            return Execute(sql, ps);
        }

        /// <summary>
        /// 删除满足条件的记录
        /// </summary>
        public DbResult Delete<T>(Expression<Func<T, bool>> predicate) where T : EntityBase, new()
        {
            EntityInfo info = EntityInfo.Get(typeof(T));
            var ps = new Dictionary<string, object>();
            // A predicate with no entity reference that is true becomes WHERE 1=1, which deletes
            // every row.
            string sql = "DELETE FROM " + EntityInfo.Quote(info.TableName) + " WHERE " + WhereBuilder.ToSql(predicate, info, ps);
            return Execute(sql, ps);
        }

        #endregion

        #region 连接与命令

        /// <summary>
        /// Each call opens a new connection, which the caller owns and must dispose.
        /// </summary>
        internal MySqlConnection Open()
        {
            var conn = new MySqlConnection(_ConnectionString);
            conn.Open();
            return conn;
        }

        internal MySqlCommand CreateCommand(MySqlConnection conn, string sql, Dictionary<string, object> ps)
        {
            var cmd = new MySqlCommand(sql, conn);
            // Null values are sent as DBNull.Value, which ADO.NET providers send as SQL NULL.
            foreach (var p in ps) cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            return cmd;
        }

        private DbResult Execute(string sql, Dictionary<string, object> ps)
        {
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = CreateCommand(conn, sql, ps))
            {
                // ExecuteNonQuery returns the number of affected rows reported by the server.
                return new DbResult(cmd.ExecuteNonQuery());
            }
        }

        #endregion
    }
}
