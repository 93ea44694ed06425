/*
 * Business logic for the bookkeeping page: it lists ledger entries, adds income and expense
 * entries, reverses an entry, edits an entry's descriptive fields and undoes today's latest entry.
 * Queries build a filter in the inherited CommonSearch, which each query method clears first, and
 * pass it to DA. Each write that changes money runs in a DA transaction that also updates the
 * account's Balance, so a ledger row and its account move together. On an exception the
 * transaction is rolled back and the message comes back through errMsg. Income rows hold positive
 * amounts and expense rows negative ones.
 */
using AccountManager.AL.Enums;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;
using System;
using System.Collections.Generic;

namespace AccountManager.AL
{
    /// <summary>
    /// 记账页面的业务逻辑层
    /// </summary>
    public class ALJiZhangView : ALBase
    {

        public List<VConsume> GetConsumeData(ConsumeSearchModel serModel)
        {
            // CommonSearch is shared base state, so conditions left by an earlier query would leak
            // into this one without the clear.
            base.CommonSearch.Clear();

            string timeField = serModel.IsAddTime ? "AddTime" : "ConsumeDate";

            // The upper bound is the day after EndTime with an exclusive comparison, so the whole
            // of the end day is included: an EndTime on day D gives "< D+1" as a date string,
            // which still matches entries late on day D.
            CommonSearch.And(timeField).GreaterThenEqual(serModel.StartTime.ToString("yyyy-MM-dd")).And(timeField)
                .LessThan(serModel.EndTime.AddDays(1).ToString("yyyy-MM-dd"));


            CommonSearch.OrderByDesc(timeField);

            if (!string.IsNullOrEmpty(serModel.ConsumeName))
            {
                CommonSearch.And("ConsumeName").LikeFull(serModel.ConsumeName);
            }

            if (!string.IsNullOrEmpty(serModel.ConsumeType))
            {
                CommonSearch.And("ConsumeTypeId").Equal(serModel.ConsumeType);
            }

            // Zero means every balance type; the fixed condition added further down still narrows
            // the result to plain income and expense.
            if (serModel.BalanceType != 0)
            {
                CommonSearch.And("BalanceTypeId").Equal(serModel.BalanceType);
            }

            if (!string.IsNullOrEmpty(serModel.Account))
            {
                CommonSearch.And("AccountId").Equal(serModel.Account);
            }
            // Reversed originals are flagged IsCancel, and ChongZhang inserts its reversal rows
            // with IsCancel still true, so neither kind appears in this list.
            CommonSearch.And("IsCancel").Equal(false);

            CommonSearch.And("BalanceTypeId").In(EnBalanceType.ShouRu, EnBalanceType.ZhiChu);

            List<VConsume> list = base.DA.GetList<VConsume>(CommonSearch);

            return list;
        }


        /// <summary>
        /// Shared by AddOutConsume and AddInConsume; balanceType decides the sign stored in Amount,
        /// so callers may pass the amount either positive or negative.
        /// </summary>
        private bool AddConsume(TConsume model, EnBalanceType balanceType, out string errMsg)
        {
            if (string.IsNullOrEmpty(model.AccountId))
            {
                errMsg = "请选择账户!";
                return false;
            }
            if (balanceType == 0)
            {
                errMsg = "请选择资金类型!";
                return false;
            }
            if (string.IsNullOrEmpty(model.ConsumeTypeId))
            {
                errMsg = "请选择账目类型!";
                return false;
            }
            // Zero is refused here because the sign normalisation below could not turn it into a
            // real entry.
            if (model.Amount == 0)
            {
                errMsg = "发生额非法!";
                return false;
            }
            errMsg = null;

            try
            {
                base.DA.TransStart();
                //更新账户
                var account = base.DA.GetModel<TAccount>(model.AccountId);
                // Account and consume type usage counters are bumped once for each added entry.
                account.UseCount += 1;
                account.LastTime = base.GetNowTime();
                if (balanceType == EnBalanceType.ShouRu)
                {
                    model.Amount = Math.Abs(model.Amount);
                }
                else if (balanceType == EnBalanceType.ZhiChu)
                {
                    // Example: an expense of 30, or of -30, is stored as -30, so an account at 100
                    // ends at 70.
                    model.Amount = Math.Abs(model.Amount) * -1;
                }
                else
                {
                    throw new Exception("资金类型错误");
                }
                // The balance is updated before the row is written, because the row keeps a
                // snapshot of the balance after this entry.
                account.Balance += model.Amount;

                base.DA.Update(account, "Balance", "LastTime", "UseCount");

                // The record stores the account balance after this entry.
                model.Balance = account.Balance;

                model.Id = base.GetGuid();
                model.AddTime = base.GetNowTime();
                model.LastTime = base.GetNowTime();
                model.BalanceTypeId = (int)balanceType;
                model.OperatorId = LoginInfo.OperatorId;
                model.IsCancel = false;
                base.DA.Add(model);
                //消费的次数
                var consumetype = base.DA.GetModel<TConsumeType>(model.ConsumeTypeId);
                consumetype.UseCount += 1;
                consumetype.LastTime = base.GetNowTime();

                base.DA.Update(consumetype, "UseCount", "LastTime");

                // Account update, new row and consume type update are committed together; a
                // failure in any of them undoes all three.
                base.DA.TransCommit();
                return true;
            }
            catch (Exception ex)
            {
                base.DA.TransRollback();
                errMsg = ex.Message;
                return false;
            }

        }
        /// <summary>
        /// 添加支出
        /// </summary>
        public bool AddOutConsume(TConsume model, out string errMsg)
        {
            return AddConsume(model, EnBalanceType.ZhiChu, out errMsg);


        }

        /// <summary>
        /// 添加收入
        /// </summary>
        public bool AddInConsume(TConsume model, out string errMsg)
        {
            return AddConsume(model, EnBalanceType.ShouRu, out errMsg);
        }

        /// <summary>
        /// 冲账
        /// </summary>
        public bool ChongZhang(VConsume viewModel, out string errMsg)
        {
            // The record is reloaded by Id, so the stored amount and flags are used rather than
            // the values in the view model.
            TConsume model = base.DA.GetModel<TConsume>(viewModel.Id);

            errMsg = null;

            EnBalanceType balancetype = (EnBalanceType)model.BalanceTypeId;

            // Only plain expense and income rows can be reversed; reversal types and every other
            // value are refused before any write.
            switch (balancetype)
            {
                case EnBalanceType.ZhiChu:
                    balancetype = EnBalanceType.ZhiChuChongZhang;
                    break;
                case EnBalanceType.ShouRu:
                    balancetype = EnBalanceType.ShouRuChongZhang;
                    break;
                case EnBalanceType.ShouRuChongZhang:
                default:
                    errMsg = "冲账类型错误!";
                    return false;
            }
            //已冲账的记录不能再冲
            if (model.IsCancel)
            {
                errMsg = "该记录已冲账!";
                return false;
            }


            try
            {
                DA.TransStart();
                model.LastTime = GetNowTime();
                model.IsCancel = true;
                DA.Update(model, "LastTime", "IsCancel");

                var account = DA.GetModel<TAccount>(model.AccountId);
                // balancetype can only be one of the two reversal values here, because the first
                // switch maps or rejects everything else.
                switch (balancetype)
                {
                    case EnBalanceType.ZhiChu:
                    case EnBalanceType.ShouRu:
                        throw new Exception("资金类型错误!");

                    case EnBalanceType.ZhiChuChongZhang:
                        // Example: an expense row with Amount -30 on an account at 70 adds 30
                        // back, giving 100.
                        account.Balance += Math.Abs(model.Amount);
                        break;
                    case EnBalanceType.ShouRuChongZhang:
                        account.Balance -= Math.Abs(model.Amount); ;
                        break;
                    default:
                        break;
                }
                account.LastTime = GetNowTime();

                DA.Update(account, "LastTime", "Balance");

                // The loaded original is reused as the new reversal row: a new Id makes it an
                // insert, and it keeps the account, consume type, name and IsCancel true from the
                // original.
                model.Id = GetGuid();
                model.AddTime = GetNowTime();
                model.BalanceTypeId = (int)balancetype;
                // The negated amount cancels the original, so an expense of -30 gets a reversal
                // row of +30 with Balance holding the restored total.
                model.Amount = model.Amount * -1;
                model.Balance = account.Balance;

                DA.Add(model);

                DA.TransCommit();
                return true;
            }
            catch (Exception ex)
            {
                DA.TransRollback();
                errMsg = ex.Message;
                return false;
            }

        }



        /// <summary>
        /// 修改某个消费记录
        /// </summary>
        public bool EditConsume(TConsume model, out string errMsg)
        {
            errMsg = null;
            model.LastTime = GetNowTime();
            // Amount, AccountId and BalanceTypeId are not written, so an edit never changes
            // account balances. The method always returns true with a null errMsg.
            DA.Update(model, "ConsumeDate", "ConsumeName", "ConsumeTypeId", "LastTime", "Remark");
            return true;
        }


        /// <summary>
        /// 撤销最后一次账目,目前只能撤销收入支出(已冲账的不算)
        /// </summary>
        public bool UndoLastAccount(out string errMsg)
        {
            errMsg = null;
            CommonSearch.Clear();

            DateTime now = GetNowTime();

            // Only entries added since the start of today qualify, as an unreversed plain income
            // or expense; the newest by AddTime is taken.
            CommonSearch.Add("AddTime").GreaterThenEqual(now.ToString("yyyy-MM-dd")).And("BalanceTypeId").In(EnBalanceType.ShouRu, EnBalanceType.ZhiChu).And("IsCancel").Equal(false);
            CommonSearch.OrderByDesc("AddTime");

            var list = base.DA.GetListTopCount<TConsume>(1, CommonSearch);

            //没有要撤销的账
            if (list == null || list.Count != 1)
            {
                errMsg = "当日没有要撤销的收入或支出的记录!";
                return false;
            }

            try
            {
                base.DA.TransStart();
                //更新账户
                var consume = list[0];

                var account = base.DA.GetModel<TAccount>(consume.AccountId);

                // Subtracting the signed amount reverses it: an expense of -30 adds 30 back, an
                // income of 50 removes 50.
                account.Balance = account.Balance - consume.Amount;
                account.LastTime = base.GetNowTime();
                //删除消费记录
                base.DA.Delete<TConsume>(consume.Id);
                base.DA.Update(account, "Balance", "LastTime");

                base.DA.TransCommit();
                return true;
            }
            catch (Exception ex)
            {
                base.DA.TransRollback();
                errMsg = "操作数据库发生异常:" + ex.Message;
                return false;
            }


        }






        /// <summary>
        /// 搜索记账的条件
        /// </summary>
        public class ConsumeSearchModel
        {
            /// <summary>
            /// 开始时间
            /// </summary>
            public DateTime StartTime
            {
                // Only the date part of StartTime and EndTime is used, because GetConsumeData
                // formats both as day strings.
                get;
                set;
            }
            /// <summary>
            /// 结束时间
            /// </summary>
            public DateTime EndTime
            {
                get;
                set;
            }
            /// <summary>
            /// 消费名称
            /// </summary>
            public string ConsumeName { get; set; }
            /// <summary>
            /// 消费类型
            /// </summary>
            public string ConsumeType { get; set; }

            /// <summary>
            /// 账目类型0:全部 
            /// </summary>
            public int BalanceType { get; set; }
            /// <summary>
            /// 账户ID,为空表示为全部账户
            /// </summary>
            public string Account
            {
                get;
                set;
            }
            /// <summary>
            /// 时间取决于操作
            /// </summary>
            public bool IsAddTime
            {
                // True makes GetConsumeData filter and sort on AddTime, the time the entry was
                // recorded; false uses ConsumeDate.
                get;
                set;
            }
        }
    }
}
