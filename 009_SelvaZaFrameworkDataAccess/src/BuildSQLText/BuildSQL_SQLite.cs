/*
 * Builds SQLite SELECT text for the generic data layer, using LIMIT and OFFSET clauses. Both
 * methods fill in all fields of T when none are given, append the filter only when CheckSqlWhere
 * accepts it, and place orderByStr before the limit. They return the text through sqlText, and
 * page 1 uses the top-N method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SelvaZa.Framework.DataAccess.BuildSQLText
{
    public class BuildSQL_SQLite : BuildSQL
    {
        public override void GenerateTopCountSQLText<T>(int topCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            StringBuilder tempSB = new StringBuilder();
            if (selectFields == null || selectFields.Length == 0)
            {
                selectFields = GetAllFields<T>();
            }

            string tableName = GetTableName<T>();
            string fieldsStr = GetSelectFieldStr(selectFields);

            tempSB.AppendFormat("Select {0} From {1} ", fieldsStr, tableName);
            // sqlWhere goes by ref, so CheckSqlWhere may rewrite it before it is appended.
            if (CheckSqlWhere(ref sqlWhere))
            {
                tempSB.Append(sqlWhere);
            }
            else
            {
                dbParams = null;
            }

            tempSB.AppendFormat(" {0} ", orderByStr);
            // The top-N query is the first page with an explicit zero offset, e.g. " limit 10
            // offset 0".
            tempSB.AppendFormat(" limit {0} offset 0", topCount);
            sqlText = tempSB.ToString();
        }
        public override void GeneratePageSQLTextAndParam<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            if (pageNo == 1)
            {
                GenerateTopCountSQLText<T>( onePageCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
                return;
            }
            
            StringBuilder tempSB = new StringBuilder();
            if (selectFields == null || selectFields.Length == 0)
            {
                selectFields = GetAllFields<T>();
            }

            string tableName = GetTableName<T>();
            string fieldsStr = GetSelectFieldStr(selectFields);

            tempSB.AppendFormat("Select {0} From {1} ", fieldsStr, tableName);
            if (CheckSqlWhere(ref sqlWhere))
            {
                tempSB.Append(sqlWhere);
            }
            else
            {
                dbParams = null;
            }

            // orderByStr is inserted as is between spaces, as on the first page.
            tempSB.AppendFormat(" {0} ", orderByStr);
            // The count comes first and the number of skipped rows follows OFFSET. With 20 per
            // page, page 3 gives "limit 20 offset 40"; a pageNo below 1 gives a negative offset.
            tempSB.AppendFormat(" limit {0} offset {1}", onePageCount, onePageCount * (pageNo - 1));
            sqlText = tempSB.ToString();
        }
    }
}
