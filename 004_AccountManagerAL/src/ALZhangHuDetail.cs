/*
 * Loads VConsume rows for one date range, optionally for one account, newest first. The search
 * model decides whether the range applies to the entry time (AddTime) or the occurrence date
 * (ConsumeDate).
 */
using System;
using System.Collections.Generic;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// 账户详细 AL层
    /// </summary>
    public class ALZhangHuDetail : ALBase
    {
        /// <summary>
        /// 查询条件
        /// </summary>
        public class ConsumeSearchModel
        {
            /// <summary>
            /// 开始日期
            /// </summary>
            public DateTime StartTime 
            {
                get;
                set;
            }
            /// <summary>
            /// 截止日期
            /// </summary>
            public DateTime EndTime 
            { 
                get; 
                set; 
            }
            /// <summary>
            /// 账户
            /// </summary>
            public string Account 
            { 
                get;
                set; 
            }
            /// <summary>
            /// 是否为添加日期为查询日期
            /// true:录入日期为查询日期
            /// false:发生日期为查询日期
            /// </summary>
            public bool IsAddTime 
            { 
                get; 
                set; 
            }
        }

        /// <summary>
        /// 获取账目数据
        /// </summary>
        /// <param name="serModel">查询条件</param>
        /// <returns></returns>
        public List<VConsume> GetConsumeData( ConsumeSearchModel serModel)
        {
            CommonSearch.Clear();

            // The same column drives both the date range and the sort order.
            string fieldName = serModel.IsAddTime ? "AddTime" : "ConsumeDate";

            // Both bounds are written as day strings. The start drops its time of day, and the end
            // is moved one day later and compared with LessThan, so records from anywhere in the
            // end day are included.
            CommonSearch.And(fieldName)
                .GreaterThenEqual(serModel.StartTime.ToString("yyyy-MM-dd"))
                .And(fieldName)
                .LessThan(serModel.EndTime.AddDays(1).ToString("yyyy-MM-dd"));

            CommonSearch.OrderByDesc(fieldName);

            // A null or empty Account means all accounts.
            if (!string.IsNullOrEmpty(serModel.Account))
            {
                CommonSearch.And("AccountId").Equal(serModel.Account);
            }
            var dataList = DA.GetList<VConsume>(CommonSearch);
            return dataList;
        }
    }
}
