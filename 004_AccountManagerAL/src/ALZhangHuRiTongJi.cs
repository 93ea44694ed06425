/*
 * Builds a day-by-account table of summed amounts, with one row per day from StartDate to EndDate
 * and one decimal column per account. Totals are first gathered in a dictionary keyed by day
 * string and account Id. They are then copied into the table by matching each column's Caption,
 * which holds the account Id. sumAmount returns the sum over all returned records, and
 * OnlyHaveAmount drops account columns that have no records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// 账户日统计 AL层
    /// </summary>
    public class ALZhangHuRiTongJi : ALBase
    {
        /// <summary>
        /// 查询实体
        /// </summary>
        public class SearchModel
        {
            /// <summary>
            /// 开始时间
            /// </summary>
            public DateTime StartDate { get; set; }
            /// <summary>
            /// 结束时间
            /// </summary>
            public DateTime EndDate { get; set; }
            /// <summary>
            /// true:录入日期为查询日期
            /// false:发生日期为查询日期
            /// </summary>
            public bool IsAddTime { get; set; }
            /// <summary>
            /// 账户
            /// </summary>
            public string AccountId { get; set; }

            /// <summary>
            /// 只显示有金额的账户
            /// </summary>
            public bool OnlyHaveAmount { get; set; }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="serModel">查询实体</param>
        /// <param name="sumAmount">总计金额</param>
        /// <returns>获取数据并制排序 横坐标 日期TdataSource 横坐标为账户名称 纵坐标为日期 (其中 Column.Capion=账户的ID)
        /// 纵坐标为单日收入或者消费     新增计算总计金额 
        /// </returns>
        public DataTable GetData(SearchModel serModel, out decimal sumAmount)
        {
            sumAmount = 0;

            // Each day key "yyyy-MM-dd" maps account Id to summed amount; a null inner dictionary
            // means that day has no records.
            Dictionary<string, Dictionary<string, decimal>> dateDic
                = new Dictionary<string, Dictionary<string, decimal>>();
            DataTable retDt = new DataTable();
            retDt.Columns.Add("日期");

            #region 设置横坐标

            // The end day is included once dt reaches EndDate. Each day key is added once, so
            // dateDic.Add never meets a duplicate.
            for (DateTime dt = serModel.StartDate; dt <= serModel.EndDate; dt = dt.AddDays(1))
            {
                string key = dt.ToString("yyyy-MM-dd");
                retDt.Rows.Add(key);
                dateDic.Add(key, null);
            }
            #endregion 设置横坐标

            #region 设置竖坐标

            CommonSearch.Clear();

            string fieldName = serModel.IsAddTime
                ? "AddTime" : "ConsumeDate";

            // The query range uses the same day strings as the rows and ends before the day after
            // EndDate, so every returned record's day already has a key in dateDic.
            CommonSearch.Add(fieldName)
                .GreaterThenEqual(serModel.StartDate.ToString("yyyy-MM-dd"))
                .And(fieldName)
                .LessThan(serModel.EndDate.AddDays(1).ToString("yyyy-MM-dd"));

            CommonSearch.OrderByAsc(fieldName);

            if (!string.IsNullOrEmpty(serModel.AccountId))
            {
                CommonSearch.And("AccountId").Equal(serModel.AccountId);
            }

            var dataList = DA.GetList<TConsume>(CommonSearch);
            if (dataList != null)
            {
                foreach (TConsume item in dataList)
                {
                    // Each record is placed by the same column the query filtered on.
                    DateTime inTime = fieldName == "AddTime" ? item.AddTime : item.ConsumeDate;

                    string key = inTime.ToString("yyyy-MM-dd");
                    if (dateDic[key] == null)
                    {
                        dateDic[key] = new Dictionary<string, decimal>();
                    }

                    if (!dateDic[key].ContainsKey(item.AccountId))
                    {
                        dateDic[key].Add(item.AccountId, (decimal)0);
                    }
                    // Amounts keep their sign, so a day with +50 and -20 for one account stores
                    // 30.
                    dateDic[key][item.AccountId] += item.Amount;

                    // sumAmount adds every returned record, whatever its account.
                    sumAmount += item.Amount;
                }
            }

            CommonSearch.Clear();
            // Every account the query returns becomes a column, ordered by UseCount, even when
            // AccountId limited the records to one account.
            CommonSearch.OrderByDesc("UseCount");
            var acctList = DA.GetList<TAccount>(CommonSearch);
            foreach (var acct in acctList)
            {
                // The column name is ActName, and a DataTable rejects duplicate column names, so
                // account names must be distinct among the returned accounts.
                DataColumn col = new System.Data.DataColumn(string.Format("{0}",acct.ActName));
                col.DefaultValue = "0";
                col.DataType = typeof(decimal);
                // Caption keeps the account Id so that cells can be matched to dateDic entries
                // below.
                col.Caption = acct.Id;
                retDt.Columns.Add(col);
            }

            for (int r = 0; r < retDt.Rows.Count; r++)
            {
                string dateKey=retDt.Rows[r][0].ToString();
                // Index 0 is the date column, so account columns start at 1.
                for (int i = 1; i < retDt.Columns.Count; i++)
                {
                    DataColumn col = retDt.Columns[i];
                    if (dateDic[dateKey] != null && dateDic[dateKey].ContainsKey(col.Caption))
                    {
                        retDt.Rows[r][i] = dateDic[dateKey][col.Caption];
                    }
                }
            }

            #endregion 设置竖坐标

            #region 删减0列

            if (serModel.OnlyHaveAmount)
            {
                // Walking from the last column down keeps RemoveAt from shifting columns not yet
                // checked, and stopping above 0 keeps the date column.
                for (int i = retDt.Columns.Count - 1; i > 0; i--)
                {
                    bool delMark = true;
                    foreach (var key in dateDic.Keys)
                    {
                        // A column is kept when any day has an entry for its account, even if that
                        // entry sums to 0, for example +50 and -50 on one day.
                        if (dateDic[key] != null && dateDic[key].ContainsKey(retDt.Columns[i].Caption))
                        {
                            delMark = false;
                        }
                    }
                    if (delMark)
                    {
                        retDt.Columns.RemoveAt(i);
                    }
                }
            }

            #endregion

            return retDt;
        }

    }
}
