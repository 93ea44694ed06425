/*
 * Builds SQL Server SELECT text for the generic data layer: a top-N query and two paging queries,
 * one using NOT IN on the primary key and one using ROW_NUMBER(). Each method fills in all fields
 * of T when none are given and takes the table name from T. It lets CheckSqlWhere decide whether
 * the caller's filter is appended, and it returns the text through sqlText. Page 1 is always
 * served by the top-N query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SelvaZa.Framework.Common.Models.SearchModels;
using SelvaZa.Framework.DataAccess.SearchHelper;
using SelvaZa.Framework.Common.Models.TableModel;

namespace SelvaZa.Framework.DataAccess.BuildSQLText
{
    public class BuildSQL_MSSQL : BuildSQL
    {
        public override void GenerateTopCountSQLText<T>(int topCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            StringBuilder tempSB = new StringBuilder();
            if (selectFields == null || selectFields.Length == 0)
            {
                selectFields = GetAllFields <T>();
            }

            string fieldsStr = GetSelectFieldStr(selectFields);
            string tableName = GetTableName<T>();

            // For topCount 10 on a model whose table is Users, this starts "Select Top 10 <fields>
            // From Users ".
            tempSB.AppendFormat("Select Top {0} {1} From {2} ", topCount, fieldsStr, tableName);

            bool existSqlWhere = false;
            // sqlWhere is passed by ref, so CheckSqlWhere can rewrite the text before it is
            // appended; the filter is used only when it returns true.
            if (CheckSqlWhere(ref sqlWhere))
            {
                existSqlWhere = true;
            }
            else
            {
                dbParams = null;
                existSqlWhere = false;
            }

            if (existSqlWhere)
            {
                tempSB.Append(sqlWhere);
            }
            // AppendLine ends the statement with a newline. orderByStr should be a full "order by
            // ..." clause or empty; a space keeps it apart from the filter.
            tempSB.AppendLine(" " + orderByStr);

            sqlText = tempSB.ToString();
        }

        /// <summary>
        /// 利用NOT IN关键字进行分页
        /// </summary>
        public void GeneratePageSQLTextAndParam2<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, params string[] selectFields) where T : ModelBase, new()
        {
            // The first page needs no skipping, so the plain top-N query is returned instead.
            if (pageNo == 1)
            {
                GenerateTopCountSQLText<T>(onePageCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
                return;
            }

            StringBuilder tempSB = new StringBuilder();

            bool existSqlWhere = false;
            if (CheckSqlWhere(ref sqlWhere))
            {
                existSqlWhere = true;
            }
            else
            {
                dbParams = null;
                existSqlWhere = false;
            }

            if (selectFields == null || selectFields.Length == 0)
            {
                selectFields = GetAllFields<T>();
            }

            string tableName = GetTableName<T>();
            // The key column of T is what the NOT IN subquery collects to skip earlier rows.
            string primaryKeyName = GetPrimaryKeyName<T>();
            string fieldsStr = GetSelectFieldStr(selectFields);

            tempSB.AppendFormat("Select Top {0} {1} ", onePageCount, fieldsStr);
            tempSB.AppendFormat("From {0} ", tableName);
            tempSB.AppendFormat("WHERE {0} NOT IN ( ", primaryKeyName);
            // The subquery takes the keys of all rows before this page. For 20 rows per page and
            // page 3 that is TOP (20*(3-1)), or 40 keys, and the outer TOP 20 then returns rows 41
            // to 60. Both parts use the same filter and orderByStr, so the skipped keys are the
            // first rows in the same order.
            tempSB.AppendFormat("SELECT TOP ({0}*({1}-1)) {3} FROM {2}  ", onePageCount, pageNo, tableName, primaryKeyName);

            if (existSqlWhere)
            {
                tempSB.Append(sqlWhere);
            }
            tempSB.AppendFormat(" {0} ", orderByStr);
            tempSB.Append(" ) ");

            if (existSqlWhere)
            {
                // The outer query already has a WHERE for NOT IN, so the caller's filter is joined
                // with "and". Only its leading "where", in any case, is replaced.
                tempSB.Append(Regex.Replace(sqlWhere, @"^\s*where\b", " and", RegexOptions.IgnoreCase));
            }

            // The outer order clause makes TOP take the next rows in the same order as the skipped
            // set.
            tempSB.AppendFormat(" {0} ", orderByStr);

            sqlText = tempSB.ToString();
        }

        /// <summary>
        /// 利用[ROW_NUMBER()]进行分页
        /// </summary>
        public override void GeneratePageSQLTextAndParam<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            // Page 1 is again handed to the top-N query, so no row numbering is built for it.
            if (pageNo == 1)
            {
                GenerateTopCountSQLText<T>(onePageCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
                return;
            }

            StringBuilder tempSB = new StringBuilder();

            bool existSqlWhere = false;
            if (CheckSqlWhere(ref sqlWhere))
            {
                existSqlWhere = true;
            }
            else
            {
                dbParams = null;
                existSqlWhere = false;
            }
            string tableName = GetTableName<T>();
            if (selectFields == null || selectFields.Length == 0)
            {
               selectFields = GetAllFields<T>();
            }
            string fieldsStr = GetSelectFieldStr(selectFields);

            tempSB.AppendFormat("Select top {1} {0} ", fieldsStr, onePageCount);

            // The inner query numbers rows in orderByStr order and stops at the end of the wanted
            // page, e.g. top 60 for page 3 of 20. ROW_NUMBER() OVER needs an ORDER BY, so
            // orderByStr must be a full "order by ..." clause; it also orders the inner TOP.
            tempSB.AppendFormat("From (select top {0} ROW_NUMBER() OVER({1}) r ,{3} from {2} ", onePageCount * pageNo, orderByStr, tableName,fieldsStr);
            if (existSqlWhere)
            {
                tempSB.Append(sqlWhere);
                tempSB.AppendFormat("");
            }
            tempSB.AppendFormat(" {0} ", orderByStr);
            // Rows numbered above onePageCount*(pageNo-1) are kept. For 20 per page and page 3,
            // the inner query stops at 60 and this keeps r 41 to 60, which the outer top 20
            // returns.
            tempSB.AppendFormat(") T Where T.r> {0}*({1}-1)", onePageCount, pageNo);

            sqlText = tempSB.ToString();
        }
    }
}
