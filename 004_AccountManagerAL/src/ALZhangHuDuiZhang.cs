/*
 * Reconciles an account to a balance the user enters. It writes one TConsume record for the
 * difference and sets the account's balance to the new value, both inside one DA transaction. The
 * transaction is rolled back on any exception, and the message is returned in errMsg.
 */
using System;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;

namespace AccountManager.AL
{
    /// <summary>
    /// 账户对账 AL层
    /// </summary>
    public class ALZhangHuDuiZhang : ALBase
    {
        /// <summary>
        /// 账户对账
        /// </summary>
        /// <param name="accountId">账户Id</param>
        /// <param name="consumeTypeId">账目类型Id</param>
        /// <param name="newBalance">对账后余额</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>对账成功返回真</returns>
        public bool VerifyAccount(string accountId, string consumeTypeId, decimal newBalance, out string errMsg)
        {
            errMsg = null;
            try
            {
                var act = DA.GetModel<TAccount>(accountId);
                // Equal balances return before TransStart, so no transaction is opened in that
                // case.
                if (act.Balance == newBalance)
                {
                    errMsg = "原余额与现余额相等不需要对账!";
                    return false;
                }

                // The record insert and the account update below are committed together.
                DA.TransStart();

                // Worked example: a stored balance of 100 and a newBalance of 80 give a gap of
                // -20, so the record is a DuizhangZhiChu with Amount -20 and Balance 80. A
                // newBalance of 130 gives a gap of +30 and a DuiZhangShouRu record.
                var verifyGap = newBalance - act.Balance;
                Enums.EnBalanceType enBalanceType;
                TConsume conObj = new TConsume();
                if (verifyGap > 0)
                {
                    enBalanceType = Enums.EnBalanceType.DuiZhangShouRu;
                    conObj.ConsumeName = "对账收入";
                }
                else
                {
                    enBalanceType = Enums.EnBalanceType.DuizhangZhiChu;
                    conObj.ConsumeName = "对账支出";
                }

                conObj.Id = GetGuid();
                conObj.ConsumeTypeId = consumeTypeId;
                conObj.AccountId = accountId;
                conObj.AddTime = GetNowTime();
                conObj.Amount = verifyGap;
                conObj.Balance = act.Balance + verifyGap;
                conObj.ConsumeDate = GetNowTime();
                conObj.BalanceTypeId = (int)enBalanceType;
                conObj.IsCancel = false;
                conObj.LastTime = GetNowTime();
                conObj.OperatorId = LoginInfo.OperatorId;

                DA.Add(conObj);

                act.Balance += verifyGap;
                // The reconciliation counts as one use of the account.
                act.UseCount += 1;
                act.LastTime=GetNowTime();
                // Only LastTime, Balance and UseCount are written back.
                DA.Update(act, "LastTime", "Balance", "UseCount");
                DA.TransCommit();
                return true;
            }
            catch (Exception e)
            {
                DA.TransRollback();
                // errMsg carries the raw exception message.
                errMsg = e.Message;
                return false;
            }
        }
    }
}
