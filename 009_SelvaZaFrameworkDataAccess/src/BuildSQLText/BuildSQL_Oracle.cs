using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SelvaZa.Framework.DataAccess.BuildSQLText
{
    /// <summary>
    /// Oracle SELECT builder. It uses ROWNUM because there is no LIMIT.
    /// </summary>
    public class BuildSQL_Oracle : BuildSQL
    {
        public override void GenerateTopCountSQLText<T>(int topCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            StringBuilder tempSB = new StringBuilder();

            
            if (selectFields == null || selectFields.Length==0)
            {
                selectFields=GetAllFields<T>();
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

            tempSB.AppendFormat(" {0} ", orderByStr);
            // A topCount of 0 means 10000 rows.
            int onlineCount=(topCount==0? 10000 : topCount);
            tempSB.AppendFormat(" where rownum <={0}", onlineCount);
            sqlText = tempSB.ToString();
        }

        /// <summary>
        /// 利用ROWNUM进行分页
        /// </summary>
        public override void GeneratePageSQLTextAndParam<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, Object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            // Page 1 is served by the top-N query.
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

            // The result is computed once and reused for both the rewrite and the append below.
            bool whereExistSqlWhere = CheckSqlWhere(ref sqlWhere);

            if (whereExistSqlWhere)
            {
                sqlWhere = Regex.Replace(sqlWhere, @" ^\s+where", " ",RegexOptions.IgnoreCase);
            }
            else
            {
                dbParams = null;
            }

            tempSB.AppendFormat("Select {0} From ( Select {0} From {1} ", selectFields[0], tableName);
            if (whereExistSqlWhere)
            {
                tempSB.Append(" Where " + sqlWhere);
            }
            tempSB.AppendFormat(" {0} ", orderByStr);
            // An "@OrderBy" token anywhere in the text so far is expanded to " Order By ".
            tempSB.Replace("@OrderBy", " Order By ");
            // Bound below. With 20 per page, page 3 gives RowNumMax 60 and RowNumMin 40, which is
            // rows 41 to 60.
            tempSB.AppendFormat(") t1 Where Rownum <= @RowNumMax) where RowNum>@RowNumMin");
            sqlText = tempSB.ToString();

            //oracle的参数化不同, 并且不能有重复的参数化名称
            if (dbParams == null) { dbParams = new Dictionary<string, object>(); }

            // Dictionary.Add throws ArgumentException if the caller's dbParams already holds these
            // keys.
            dbParams.Add("@RowNumMax", onePageCount * pageNo);
            dbParams.Add("@RowNumMin", onePageCount * (pageNo - 1));
            // Text and parameters are passed by ref so the call can rewrite both together.
            OracleParamProccess(ref sqlText, ref dbParams);
        }
    }
}
