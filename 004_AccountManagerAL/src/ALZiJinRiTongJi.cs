/*
 * Builds a table with one row per day and one decimal column per balance type, holding each day's
 * TConsume amounts summed by BalanceTypeId. Days are prepared first as dictionary keys, then
 * records are summed per day and per type. Columns come from TDictionary entries, with each type's
 * number kept in the column Caption, and cells are filled by matching date and parsed Caption.
 * Unlike the consume-type daily table, there is no account filter, grand total or catch-all
 * column.
 */
using System;
using System.Collections.Generic;
using AccountManager.TableModel.Model;
using System.Data;

namespace AccountManager.AL
{
    /// <summary>
    /// 资金日统计
    /// </summary>
    public class ALZiJinRiTongJi : ALBase
    {
        public DataTable GetData(SearchModel serModel)
        {
            var all = new Dictionary<string, Dictionary<int, decimal>>();
            var dt = new DataTable();
            dt.Columns.Add("日期");

            #region 获取所有的日期初始化 All
            // Every day from StartDate to EndDate inclusive gets a row and a null entry until a
            // record for that day arrives.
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

            // The upper bound is the day after EndDate, exclusive, so the whole of EndDate is
            // included.
            CommonSearch.Add(flag).GreaterThenEqual(serModel.StartDate.ToString("yyyy-MM-dd"))
                .And(flag).LessThan(serModel.EndDate.AddDays(1).ToString("yyyy-MM-dd"));

            CommonSearch.OrderByAsc(flag);

            var consumeList = DA.GetList<TConsume>(CommonSearch);
            #endregion

            #region 统计数据
            if (consumeList != null)
            {
                foreach (var item in consumeList)
                {
                    var dtStr = flag == "AddTime" ? item.AddTime : item.ConsumeDate;
                    var keyStr = dtStr.ToString("yyyy-MM-dd");
                    if (all[keyStr] == null)
                    {
                        all[keyStr] = new Dictionary<int, decimal>();
                    }

                    // Totals are keyed by the integer BalanceTypeId, which is matched with the
                    // dictionary's DictValue below.
                    if (!all[keyStr].ContainsKey(item.BalanceTypeId))
                    {
                        all[keyStr].Add(item.BalanceTypeId, 0);
                    }

                    all[keyStr][item.BalanceTypeId] = all[keyStr][item.BalanceTypeId] + item.Amount;
                }
            }

            #endregion

            #region 动态创建Column,此列用来装配所有的资金类型.
            CommonSearch.Clear();
            // Balance types are the dictionary rows with DictKey 1, ordered by DictValue, and they
            // set the column order.
            CommonSearch.Add("DictKey").Equal(1);
            CommonSearch.OrderByAsc("DictValue");
            var balanceTypes = DA.GetList<TDictionary>(CommonSearch);
            foreach (var item in balanceTypes)
            {
                var col = new DataColumn(string.Format("{0}", item.DictValuePrompt));
                col.DefaultValue = "0";
                col.DataType = typeof(decimal);
                // The Caption holds DictValue as text and is parsed back to an int when cells are
                // filled.
                col.Caption = item.DictValue.ToString();
                dt.Columns.Add(col);
            }
            #endregion

            #region 将统计数据嵌入到所有表格
            for (int rowIndex = 0; rowIndex < dt.Rows.Count; rowIndex++)
			{
                var keyStr = dt.Rows[rowIndex][0].ToString();
                //循环列
                for (int colIndex = 1; colIndex < dt.Columns.Count; colIndex++)
                {
                    var colTemp = dt.Columns[colIndex];
                    // Amounts whose BalanceTypeId has no dictionary entry are summed but match no
                    // column, so they do not appear in the table.
                    if (all[keyStr]!=null && all[keyStr].ContainsKey(int.Parse(colTemp.Caption)))
                    {
                        dt.Rows[rowIndex][colIndex] = all[keyStr][int.Parse(colTemp.Caption)];
                    }
                }
			}
            #endregion

            return dt;
        }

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
        }
    }
}
