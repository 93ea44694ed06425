/*
 * Runs bulk data maintenance for the logged-in operator. Each method puts one or more SQL
 * statements into CommonSearch.WhereText and runs them with a single DA.ExecuteBySQL call, limited
 * to rows of the current OperatorId.
 */
using System;
using System.Linq;
using AccountManager.TableModel;
using SelvaZa.Framework.Common.Models;

namespace AccountManager.AL
{
    public class ALDataManager : ALBase
    {
        public void ClearConsume()
        {
            CommonSearch.Clear();
            CommonSearch.WhereText.AppendFormat(@"delete from TConsume where OperatorId='{0}';", Runtime.LoginInfo.OperatorId);
            // Balances are reset to zero and LastTime is stamped with the local time as text, so
            // the accounts remain but show no spending.
            CommonSearch.WhereText.AppendFormat(@"update TAccount set Balance=0,LastTime='{1}' where OperatorId='{0}';", Runtime.LoginInfo.OperatorId,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            DA.ExecuteBySQL(CommonSearch);
        }

        public void ClearAllData()
        {
            CommonSearch.Clear();
            // Unlike ClearConsume, this removes the operator's consume types and accounts as well
            // as the consumption records.
            CommonSearch.WhereText.AppendFormat(@"delete from TConsume where OperatorId='{0}';", Runtime.LoginInfo.OperatorId);
            CommonSearch.WhereText.AppendFormat(@"delete from TConsumeType where OperatorId='{0}';", Runtime.LoginInfo.OperatorId);
            CommonSearch.WhereText.AppendFormat(@"delete from TAccount where OperatorId='{0}';", Runtime.LoginInfo.OperatorId);
            DA.ExecuteBySQL(CommonSearch);
        }

        public void ImportDefaultData()
        {
            // 默认数据: 随本程序集发布的 DefaultData.sql, 以当前操作员 Id 作参数执行
            CommonSearch.Clear();
            // The script is read from an embedded resource; if the name does not match,
            // GetManifestResourceStream returns null and the StreamReader constructor throws.
            using (var reader = new System.IO.StreamReader(typeof(ALDataManager).Assembly.GetManifestResourceStream("AccountManager.AL.DefaultData.sql")))
            {
                CommonSearch.WhereText.Append(reader.ReadToEnd());
            }
            // The script gets the operator Id as a named parameter, built from the framework's
            // ParamSignStr prefix plus "OperatorId", instead of as text formatted into the SQL.
            CommonSearch.ParamDict.Add(CommonSearch.ParamSignStr + "OperatorId", Runtime.LoginInfo.OperatorId);
            DA.ExecuteBySQL(CommonSearch);
        }
    }
}
