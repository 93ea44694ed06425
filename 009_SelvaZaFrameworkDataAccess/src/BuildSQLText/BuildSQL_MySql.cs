/*
 * Builds MySQL SELECT text for the generic data layer, using LIMIT instead of TOP. Both methods
 * fill in all fields of T when none are given, append the filter only when CheckSqlWhere accepts
 * it, and add orderByStr. They return the text through sqlText, and page 1 goes through the top-N
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SelvaZa.Framework.DataAccess.BuildSQLText
{
    public class BuildSQL_MySql : BuildSQL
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
            // CheckSqlWhere gets sqlWhere by ref and may change it before it is appended.
            if (CheckSqlWhere(ref sqlWhere))
            {
                tempSB.Append(sqlWhere);
            }
            else
            {
                dbParams = null;
            }

            tempSB.AppendFormat(" {0} ", orderByStr);
            // A single LIMIT value caps the row count, e.g. " limit 10 " for topCount 10.
            tempSB.AppendFormat(" limit {0} ", topCount);
            sqlText = tempSB.ToString();
        }
        public override void GeneratePageSQLTextAndParam<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            // Page 1 needs no offset, so it reuses the top-N text.
            if (pageNo == 1)
            {
                GenerateTopCountSQLText<T>(onePageCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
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
            // MySQL reads this as "limit offset,count". With 20 per page, page 3 gives "limit
            // 40,20" and skips 40 rows; a pageNo below 1 gives a negative offset.
            tempSB.AppendFormat(" limit {0},{1}", onePageCount * (pageNo - 1), onePageCount);
            sqlText = tempSB.ToString();
        }
    }
}
