/*
 * Queries VConsume records for the combined ledger view. One overload turns a ConsumeSearchModel
 * into conditions on the shared CommonSearch, always adding a date range and adding each other
 * filter only when it is set. The other overload runs a search object the caller built.
 */
using System;
using System.Collections.Generic;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// 综合账目 AL层
    /// </summary>
    public class ALZongHeYeWuMingXi : ALBase
    {
        /// <summary>
        /// 查询实体
        /// </summary>
        public class ConsumeSearchModel
        {
            /// <summary>
            /// 开始日期
            /// </summary>
            public DateTime StartTime { get; set; }
            /// <summary>
            /// 截止日期
            /// </summary>
            public DateTime EndTime { get; set; }
            /// <summary>
            /// 业务名称
            /// </summary>
            public string ConsumeName { get; set; }
            /// <summary>
            /// 账目类型
            /// </summary>
            public string ConsumeType { get; set; }
            /// <summary>
            /// 收支类型
            /// </summary>
            public int BalanceType { get; set; }
            /// <summary>
            /// 账户类型
            /// </summary>
            public string Account { get; set; }
            /// <summary>
            /// 是否为添加日期为查询日期
            /// true:录入日期为查询日期
            /// false:发生日期为查询日期
            /// </summary>
            public bool IsAddTime { get; set; }
            /// <summary>
            /// 冲账标记: 
            /// 0全部
            /// 1冲账
            /// 2非冲账
            /// </summary>
            public int ChongZhangBiaoZhi { get; set; }
        }

        /// <summary>
        /// 获取流水账目数据
        /// </summary>
        /// <param name="serModel"></param>
        /// <returns></returns>
        public List<VConsume> GetConsumeData(ConsumeSearchModel serModel)
        {
            // Clearing first drops conditions left by an earlier call on this object.
            CommonSearch.Clear();

            // IsAddTime picks AddTime or ConsumeDate for both the range and the newest-first
            // order. The end bound is the day after EndTime, compared with LessThan, so the whole
            // end day is included.
            if (serModel.IsAddTime)
            {
                CommonSearch.And("AddTime")
                    .GreaterThenEqual(serModel.StartTime.ToString("yyyy-MM-dd"))
                    .And("AddTime")
                    .LessThan(serModel.EndTime.AddDays(1).ToString("yyyy-MM-dd"));

                CommonSearch.OrderByDesc("AddTime");
            }
            else
            {
                CommonSearch.And("ConsumeDate")
                    .GreaterThenEqual(serModel.StartTime.ToString("yyyy-MM-dd"))
                    .And("ConsumeDate")
                    .LessThan(serModel.EndTime.AddDays(1).ToString("yyyy-MM-dd"));

                CommonSearch.OrderByDesc("ConsumeDate");
            }
            // An empty name adds no condition; otherwise ConsumeName must match with LikeFull.
            if (!string.IsNullOrEmpty(serModel.ConsumeName))
            {
                CommonSearch.And("ConsumeName")
                    .LikeFull(serModel.ConsumeName);
            }

            // A null or empty ConsumeType, and likewise Account below, leaves that column
            // unfiltered.
            if (!string.IsNullOrEmpty(serModel.ConsumeType))
            {
                CommonSearch.And("ConsumeTypeId")
                    .Equal(serModel.ConsumeType);
            }

            // BalanceType 0 means any balance type, which matches the 0 "全部" row that
            // ALComboxHelper.GetBalanceTypeData puts first.
            if (serModel.BalanceType != 0)
            {
                CommonSearch.And("BalanceTypeId")
                    .Equal(serModel.BalanceType);
            }

            if (!string.IsNullOrEmpty(serModel.Account))
            {
                CommonSearch.And("AccountId")
                    .Equal(serModel.Account);
            }

            // ChongZhangBiaoZhi 0 adds nothing, 1 requires IsCancel true, and 2 or any other
            // nonzero value requires IsCancel false.
            if (serModel.ChongZhangBiaoZhi != 0)
            {
                CommonSearch.And("IsCancel")
                    .Equal(serModel.ChongZhangBiaoZhi == 1 ? true : false);
            }
            var dataList = DA.GetList<VConsume>(CommonSearch);
            return dataList;
        }

        /// <summary>
        /// 获取账目数据
        /// </summary>
        /// <param name="adSearchObj">查询条件</param>
        /// <returns></returns>
        public List<VConsume> GetConsumeData(SelvaZa.Framework.Common.Models.ISearch adSearchObj)
        {
            // The caller's search object is used as is, and CommonSearch is not touched.
            var dataList = DA.GetList<VConsume>(adSearchObj);
            return dataList;
        }
    }
}
