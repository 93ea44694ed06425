/*
 * Totals TConsume amounts per consume type over a date range. Matching records are loaded first,
 * then the consume types ordered by UseCount descending, each turned into a result model with a
 * zero sum. Each record's amount is added to the model with the same type Id. The models become
 * the rows of a three-column DataTable, and the total of all loaded records is returned through
 * sumAmount.
 */
using System;
using System.Collections.Generic;
using AccountManager.TableModel.Model;
using System.Data;

namespace AccountManager.AL
{
    /// <summary>
    /// 类型统计(按类型)
    /// </summary>
    public class ALLeiXingTongJi : ALBase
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
            /// 消费类型Id
            /// </summary>
            public string ConsumeTypeId { get; set; }

            /// <summary>
            /// 账户Id
            /// </summary>
            public string AccountId { get; set; }
        }

        public class SearchResultModel
        {
            /// <summary>
            /// 消费类型Id
            /// </summary>
            public string ConsumeTypeId { get; set; }

            /// <summary>
            /// 消费名称
            /// </summary>
            public string ConsumeTypeName { get; set; }

            /// <summary>
            /// 金额合计
            /// </summary>
            public decimal SumAmount { get; set; }

            /// <summary>
            /// 使用次数
            /// </summary>
            public int UseCount { get; set; }

        }

        public DataTable GetLeiXingTongJiData(SearchModel serModel,out decimal sumAmount)
        {
            CommonSearch.Clear();
            var flag = serModel.IsAddTime ? "AddTime" : "ConsumeDate";
            // The range is half-open: StartDate at midnight up to, but not including, the day
            // after EndDate, so all of EndDate is covered.
            CommonSearch.And(flag).GreaterThenEqual(serModel.StartDate.ToString("yyyy-MM-dd"))
                .And(flag).LessThan(serModel.EndDate.AddDays(1).ToString("yyyy-MM-dd"));

            // Both filters are optional; an empty value leaves that field unrestricted.
            if (!string.IsNullOrEmpty(serModel.ConsumeTypeId))
            {
                CommonSearch.And("ConsumeTypeId").Equal(serModel.ConsumeTypeId);
            }
            if (!string.IsNullOrEmpty(serModel.AccountId))
            {
                CommonSearch.And("AccountId").Equal(serModel.AccountId);
            }

            var allData = DA.GetList<TConsume>(CommonSearch);

            #region 获取动态的消费类型
            CommonSearch.Clear();
            CommonSearch.OrderByDesc("UseCount");
            var consumeTypes = DA.GetList<VConsumeType>(CommonSearch);
            #endregion

            var resultValue = new List<SearchResultModel>();

            if (consumeTypes != null)
            {
                foreach (var item in consumeTypes)
                {
                    // With a type filter, every other type is skipped, so the table holds only the
                    // chosen type's row.
                    if (!string.IsNullOrEmpty(serModel.ConsumeTypeId) && serModel.ConsumeTypeId != item.Id)
                    {
                        continue;
                    }
                    resultValue.Add(new SearchResultModel()
                    {
                        ConsumeTypeId = item.Id,
                        ConsumeTypeName = item.TypeName,
                        UseCount = item.UseCount,
                        SumAmount = 0
                    });
                }
            }

            sumAmount = 0;
            if (allData != null)
            {
                // Each record is compared with every result model, so the work grows with records
                // times types.
                foreach (var item in allData)
                {
                    foreach (var item1 in resultValue)
                    {
                        if (item.ConsumeTypeId == item1.ConsumeTypeId)
                        {
                            item1.SumAmount += item.Amount;
                        }
                    }
                    // The total includes records whose type has no row, such as untyped ones. For
                    // example, 10 under type A plus 5 untyped gives an A row of 10 but a total of
                    // 15.
                    sumAmount += item.Amount;
                }
            }

            DataTable dt = new DataTable();
            // These columns have the default string type, so the sums and counts are stored as
            // text.
            dt.Columns.Add("ConsumeTypeName");
            dt.Columns.Add("SumAmount");
            dt.Columns.Add("UseCount");

            foreach (var item in resultValue)
            {
                // UseCount comes from VConsumeType rather than from the records in range, so it
                // does not follow the date or account filters.
                dt.Rows.Add(item.ConsumeTypeName, item.SumAmount, item.UseCount);
            }
            return dt;
        }
    }
}
