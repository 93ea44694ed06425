/*
 * Builds a table with one row per day and one decimal column per consume type, holding that day's
 * summed TConsume amounts. Days are prepared first as keys of a dictionary. Records are summed
 * into a nested dictionary keyed by type Id. Columns are then created from VConsumeType with each
 * type Id kept in the column Caption, and cells are filled by matching row date and Caption. The
 * grand total of all records is returned through sumAmount.
 */
using System;
using System.Collections.Generic;
using AccountManager.TableModel.Model;
using System.Data;

namespace AccountManager.AL
{
    /// <summary>
    /// 类型日统计
    /// </summary>
    public class ALLeiXingRiTongJi : ALBase
    {
        public class SearchModel
        {
            /// <summary>
            /// 开始时间(AddTime或ConsumeDate)
            /// </summary>
            public DateTime StartDate { get; set; }

            /// <summary>
            /// 结束日期(AddTime或ConsumeDate)
            /// </summary>
            public DateTime EndDate { get; set; }

            /// <summary>
            /// 查询时间类型true:AddTime,false:ConsumeDate
            /// </summary>
            public bool IsAddTime { get; set; }

            /// <summary>
            /// 账户Id.
            /// </summary>
            public string AccountId { get; set; }

            /// <summary>
            /// 只按具有数据返回
            /// </summary>
            public bool OnlyHaveAmount { get; set; }
        }

        public DataTable GetLeiXingRiTongJi(SearchModel serModel,out decimal sumAmount)
        {
            sumAmount = 0;
            var all = new Dictionary<string, Dictionary<string, decimal>>();
            var dt = new DataTable();
            dt.Columns.Add("日期");

            #region 获取所有的日期初始化 All
            // Each day from StartDate to EndDate inclusive gets a row and a null entry; for
            // example, the 1st to the 3rd gives three rows. A null entry marks a day with no
            // records.
            for (DateTime date = serModel.StartDate; date <= serModel.EndDate; date = date.AddDays(1))
            {
                var keyStr = date.ToString("yyyy-MM-dd");
                dt.Rows.Add(keyStr);
                all.Add(keyStr, null);
            }
            #endregion

            #region 开始搜索数据库
            CommonSearch.Clear();
            var flag = serModel.IsAddTime ? "AddTime" : "ConsumeDate";

            // The upper bound is the day after EndDate, exclusive, so records at any time on
            // EndDate are included: an EndDate of the 3rd queries values before the 4th.
            CommonSearch.Add(flag).GreaterThenEqual(serModel.StartDate.ToString("yyyy-MM-dd"))
                .And(flag).LessThan(serModel.EndDate.AddDays(1).ToString("yyyy-MM-dd"));

            CommonSearch.OrderByAsc(flag);

            if (!string.IsNullOrEmpty(serModel.AccountId))
            {
                // The account filter is optional; with no AccountId, records from every account
                // are counted.
                CommonSearch.And("AccountId").Equal(serModel.AccountId);
            }

            var consumeList = DA.GetList<TConsume>(CommonSearch);
            #endregion

            #region 统计数据
            if (consumeList != null)
            {
                foreach (var item in consumeList)
                {
                    var dtStr = flag == "AddTime" ? item.AddTime : item.ConsumeDate;
                    var keyStr = dtStr.ToString("yyyy-MM-dd");
                    // A day's type dictionary is created only when its first record arrives, so
                    // days without records stay null.
                    if (all[keyStr] == null)
                    {
                        all[keyStr] = new Dictionary<string, decimal>();
                    }

                    // Records without a type are summed under the empty key, which matches the
                    // empty Caption of the catch-all column added below.
                    if (item.ConsumeTypeId == null) item.ConsumeTypeId = string.Empty;
                    if (!all[keyStr].ContainsKey(item.ConsumeTypeId))
                    {
                        all[keyStr].Add(item.ConsumeTypeId, 0);
                    }

                    all[keyStr][item.ConsumeTypeId] = all[keyStr][item.ConsumeTypeId] + item.Amount;
                    sumAmount = sumAmount + item.Amount;
                }
            }
            #endregion

            #region 动态创建Column,此列用来装配所有的消费类型.
            CommonSearch.Clear();
            CommonSearch.OrderByDesc("UseCount");
            var types = DA.GetList<VConsumeType>(CommonSearch);
            foreach (var item in types)
            {
                // The column name is the type name and the Caption is the type Id used for lookup.
                // Column names must be unique in a DataTable, so two types sharing a TypeName
                // would make Add throw.
                var col = new DataColumn(string.Format("{0}", item.TypeName));
                col.DefaultValue = "0";
                col.DataType = typeof(decimal);
                col.Caption = item.Id;
                dt.Columns.Add(col);
            }
            var othColumn = new DataColumn("其它(sys)");
            othColumn.DefaultValue = "0";
            othColumn.DataType = typeof(decimal);
            // The empty Caption ties this column to records whose ConsumeTypeId was null or empty.
            othColumn.Caption = string.Empty.ToString();
            dt.Columns.Add(othColumn);
            #endregion

            #region 将统计数据嵌入到所有表格
            // The column index starts at 1 to skip the date column. Cells with no matching entry
            // keep the column default of zero.
            for (int rowIndex = 0; rowIndex < dt.Rows.Count; rowIndex++)
            {
                var keyStr = dt.Rows[rowIndex][0].ToString();
                //循环列
                for (int colIndex = 1; colIndex < dt.Columns.Count; colIndex++)
                {
                    var colTemp = dt.Columns[colIndex];
                    if (all[keyStr] != null && all[keyStr].ContainsKey(colTemp.Caption))
                    {
                        dt.Rows[rowIndex][colIndex] = all[keyStr][colTemp.Caption];
                    }
                }
            }
            #endregion

            if (serModel.OnlyHaveAmount)
            {
                // Columns are walked from last to first so that RemoveAt does not shift columns
                // not yet visited. Index 0, the date column, is never removed.
                for (int i = dt.Columns.Count - 1; i > 0; i--)
                {
                    var holdData = true;
                    foreach (var key in all.Keys)
                    {
                        // A column is kept if any day has an entry for its Caption; presence, not
                        // amount, decides. A type whose records sum to zero is therefore kept,
                        // while a type with no records in range is removed.
                        if (all[key] != null && all[key].ContainsKey(dt.Columns[i].Caption))
                        {
                            holdData = false;
                        }
                    }
                    if (holdData)
                    {
                        dt.Columns.RemoveAt(i);
                    }
                }
            }

            return dt;
        }
    }
}
