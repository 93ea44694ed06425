using global::SelvaZa.Framework.Common.EntityTableAttribute;
using global::SelvaZa.Framework.Common.Models.TableModel;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

namespace AccountManager.TableModel.Model
{
    /// <summary>
    /// 记账消费表
    /// </summary>
    [EntityTable("v_consume")]
    public partial class VConsume : ModelBase
    {
        /// <summary>
        /// Get或Set 收支记录表
        /// 键类型
        /// </summary>
        [EntityField("id")]
        public string Id
        {
            // This view model has no PrimaryKey option on id, unlike TOperator, so the data layer
            // gets no key marked here.
            set { _Id = value; }
            get { return _Id; }
        }

        /// <summary>
        /// Get或Set 流水名称
        /// </summary>
        [EntityField("consume_name")]
        public string ConsumeName
        {
            set { _ConsumeName = value; }
            get { return _ConsumeName; }
        }

        /// <summary>
        /// Get或Set 消费类型
        /// </summary>
        [EntityField("consume_type_id")]
        public string ConsumeTypeId
        {
            set { _ConsumeTypeId = value; }
            get { return _ConsumeTypeId; }
        }

        /// <summary>
        /// Get或Set 消费类型名称
        /// </summary>
        [EntityField("consume_type_name")]
        public string ConsumeTypeName
        {
            // ConsumeTypeName, BalanceTypeName and AccountName are columns the view v_consume adds
            // on top of the t_consume columns.
            set { _ConsumeTypeName = value; }
            get { return _ConsumeTypeName; }
        }

        /// <summary>
        /// Get或Set 账户余额
        /// 类型(收入/支出)
        /// </summary>
        [EntityField("balance_type_id")]
        public int BalanceTypeId
        {
            // BalanceTypeId is an int code, and BalanceTypeName carries its display text from the
            // view.
            set { _BalanceTypeId = value; }
            get { return _BalanceTypeId; }
        }

        /// <summary>
        /// Get或Set 账户余额
        /// 类型
/// </summary>
[EntityField("balance_type_name")]
public string BalanceTypeName
{
    set { _BalanceTypeName=value;}
    get { return _BalanceTypeName;}
}
/// <summary>
/// Get或Set 帐户
/// </summary>
[EntityField("account_id")]
public string AccountId
{
    set { _AccountId=value;}
    get { return _AccountId;}
}
/// <summary>
/// Get或Set 帐户名称
/// </summary>
[EntityField("account_name")]
public string AccountName
{
    set { _AccountName=value;}
    get { return _AccountName;}
}
/// <summary>
/// Get或Set 消费金额
/// </summary>
[EntityField("amount")]
public decimal Amount
{
    // The decimal type keeps money amounts exact, with no binary floating-point rounding.
    set { _Amount=value;}
    get { return _Amount;}
}
/// <summary>
/// Get或Set 账户余额
/// </summary>
[EntityField("balance")]
public decimal Balance
{
    // Balance is stored on the record itself, alongside Amount, rather than derived by this class.
    set { _Balance=value;}
    get { return _Balance;}
}
/// <summary>
/// Get或Set 备注
/// </summary>
[EntityField("remark")]
public string Remark
{
    set { _Remark=value;}
    get { return _Remark;}
}
/// <summary>
/// Get或Set 消费日期
/// </summary>
[EntityField("consume_date")]
public DateTime ConsumeDate
{
    set { _ConsumeDate=value;}
    get { return _ConsumeDate;}
}
/// <summary>
/// Get或Set 是否已冲销
/// </summary>
[EntityField("is_cancel")]
public bool IsCancel
{
    // IsCancel marks a record as reversed. The row stays in place and only this flag changes.
    set { _IsCancel=value;}
    get { return _IsCancel;}
}
/// <summary>
/// Get或Set 添加时间
/// </summary>
[EntityField("add_time")]
public DateTime AddTime
{
    set { _AddTime=value;}
    get { return _AddTime;}
}
/// <summary>
/// Get或Set 最近修改时间
/// </summary>
[EntityField("last_time")]
public DateTime LastTime
{
    set { _LastTime=value;}
    get { return _LastTime;}
}
/// <summary>
/// Get或Set 操作员
/// </summary>
[EntityField("operator_id")]
public string OperatorId
{
    set { _OperatorId=value;}
    get { return _OperatorId;}
}
}
}
