/*
 * Moves an amount from one account to another. ZhuanZhang first checks the model. Then, inside one
 * DA transaction, it lowers the outgoing balance, raises the incoming one, and inserts two
 * TConsume records: a negative one for the outgoing account and a positive one for the incoming
 * account. Any exception rolls back and returns false.
 */
using System;
using AccountManager.Runtime;
using AccountManager.AL.Enums;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// 账户转帐 AL 层
    /// </summary>
    public class ALZhuangZhang : ALBase
    {
        /// <summary>
        /// Carries the input for one transfer: both account Ids, the consume type, the amount and
        /// an optional record name.
        /// </summary>
        public class ZhuanZhangModel
        {
            /// <summary>
            /// 转出账户Id
            /// </summary>
            public string OutAccountId
            {
                get; set;
            }

            /// <summary>
            /// 转入账户Id
            /// </summary>
            public string InAccountId
            {
                get; set;
            }

            /// <summary>
            /// 消费类型Id
            /// </summary>
            public string ConsumeTypeId
            {
                get; set;
            }

            /// <summary>
            /// 转账金额
            /// </summary>
            public decimal Amount
            {
                get; set;
            }

            /// <summary>
            /// 转账提示
            /// </summary>
            public string OutRemark
            {
                get; set;
            }
        }

        /// <summary>
        /// 账户转账
        /// </summary>
        /// <param name="model">转账实体</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>转账成功返回 真</returns>
        public bool ZhuanZhang(ZhuanZhangModel model, out string errMsg)
        {
            // All checks run before TransStart, so rejected input never opens a transaction.
            if (string.IsNullOrEmpty(model.OutAccountId) || string.IsNullOrEmpty(model.InAccountId))
            {
                errMsg = "转入账户和转出账户不能为空!";
                return false;
            }

            if (model.OutAccountId == model.InAccountId)
            {
                errMsg = "转入账户与转出账户相同!";
                return false;
            }
            if (string.IsNullOrEmpty(model.ConsumeTypeId))
            {
                errMsg = "账目类型不能为空!";
                return false;
            }
            // Only zero is rejected. A negative amount such as -10 moves 10 from InAccountId to
            // OutAccountId through the same arithmetic.
            if (model.Amount == 0)
            {
                errMsg = "转出金额不正确!";
                return false;
            }

            errMsg = null;

            try
            {
                // Both balance updates and both inserts commit or roll back together.
                DA.TransStart();

                var outAccount = DA.GetModel<TAccount>(model.OutAccountId);
                outAccount.LastTime = GetNowTime();
                // Example: an out balance of 100, an in balance of 20 and an Amount of 30 give 70
                // and 50. The two records store Amount -30 with Balance 70 and Amount 30 with
                // Balance 50.
                outAccount.Balance -= model.Amount;
                DA.Update(outAccount, "LastTime", "Balance");

                var inAccount = DA.GetModel<TAccount>(model.InAccountId);
                inAccount.LastTime = GetNowTime();
                inAccount.Balance += model.Amount;
                DA.Update(inAccount, "LastTime", "Balance");

                TConsume outConsume = new TConsume();
                outConsume.Id = GetGuid();
                // An empty OutRemark falls back to "转账", and the same name is kept for both
                // records.
                outConsume.ConsumeName = string.IsNullOrEmpty(model.OutRemark) ? "转账" : model.OutRemark;
                outConsume.ConsumeTypeId = model.ConsumeTypeId;
                outConsume.ConsumeDate = GetNowTime();
                outConsume.AddTime = GetNowTime();
                outConsume.LastTime = GetNowTime();
                outConsume.BalanceTypeId = (int)Enums.EnBalanceType.ZhuanZhangZhiChu;
                outConsume.AccountId = model.OutAccountId;
                outConsume.Amount = model.Amount * -1;
                outConsume.Balance = outAccount.Balance;
                outConsume.OperatorId = LoginInfo.OperatorId;

                DA.Add(outConsume);

                // The outgoing object is reused for the incoming record. Id, AccountId, Amount,
                // Balance and BalanceTypeId are replaced, while the name, type, dates and
                // OperatorId carry over.
                outConsume.Id = GetGuid();
                outConsume.AccountId = model.InAccountId;
                outConsume.Amount = model.Amount;
                outConsume.Balance = inAccount.Balance;
                outConsume.BalanceTypeId = (int)Enums.EnBalanceType.ZhuanZhangShouRu;
                DA.Add(outConsume);

                DA.TransCommit();
                return true;
            }
            catch (Exception ex)
            {
                DA.TransRollback();
                // The exception text is returned to the caller.
                errMsg = "操作失败:" + ex.Message;
                return false;
            }
        }
    }
}
