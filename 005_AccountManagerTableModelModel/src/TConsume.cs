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
[EntityTable("t_consume")]
public partial class TConsume : ModelBase
{
    /// <summary>
    /// Get或Set 收支记录表
    /// 键类型
    /// </summary>
    [EntityField("id")]
    public string Id
    {
        // TConsume is the writable base table behind the v_consume view and carries only id
        // columns, not the joined names.
        set { _Id=value;}
        get { return _Id;}
    }
    /// <summary>
    /// Get或Set 流水名称
    /// </summary>
    [EntityField("consume_name")]
    public string ConsumeName
    {
        set { _ConsumeName=value;}
        get { return _ConsumeName;}
    }
    /// <summary>
    /// Get或Set 消费类型
/// </summary>
[EntityField("consume_type_id")]
public string ConsumeTypeId
{
    set { _ConsumeTypeId=value;}
    get { return _ConsumeTypeId;}
}
/// <summary>
/// Get或Set 账户余额
/// 类型(收入/支出)
/// </summary>
[EntityField("balance_type_id")]
public int BalanceTypeId
{
    // BalanceTypeId is an int code for income or spending. Amount holds the value, and its sign
    // handling happens elsewhere.
    set { _BalanceTypeId=value;}
    get { return _BalanceTypeId;}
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
    // Balance is kept on each record next to Amount and is stored as given, not calculated here.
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
    // A record is reversed by setting IsCancel rather than by deleting the row.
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
