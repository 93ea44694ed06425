using global::SelvaZa.Framework.Common.EntityTableAttribute;
using global::SelvaZa.Framework.Common.Models.TableModel;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

namespace AccountManager.TableModel.Model
{
    /// <summary>
    /// 账簿
/// </summary>
[EntityTable("t_account")]
public partial class TAccount : ModelBase
{
    /// <summary>
    /// Get或Set 账簿
    /// 键类型
    /// </summary>
    [EntityField("id")]
    public string Id
    {
        // Account ids are strings and carry no PrimaryKey option in this mapping.
        set { _Id=value;}
        get { return _Id;}
    }
    /// <summary>
    /// Get或Set 账簿名称
    /// </summary>
    [EntityField("act_name")]
    public string ActName
    {
        set { _ActName=value;}
        get { return _ActName;}
    }
    /// <summary>
    /// Get或Set 账簿名称
/// 拼音首字母
/// </summary>
[EntityField("act_name_py")]
public string ActNamePY
{
    set { _ActNamePY=value;}
    get { return _ActNamePY;}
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
/// Get或Set 余额
/// </summary>
[EntityField("balance")]
public decimal Balance
{
    // Balance is a stored decimal column. This class does not recompute it from consume records.
    set { _Balance=value;}
    get { return _Balance;}
}
/// <summary>
/// Get或Set 使用次数
/// </summary>
[EntityField("use_count")]
public int UseCount
{
    // UseCount is a plain int column, and nothing in this class increments it.
    set { _UseCount=value;}
    get { return _UseCount;}
}
/// <summary>
/// Get或Set 所属操作员
/// </summary>
[EntityField("operator_id")]
public string OperatorId
{
    set { _OperatorId=value;}
    get { return _OperatorId;}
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
/// Get或Set 修改时间
/// </summary>
[EntityField("last_time")]
public DateTime LastTime
{
    set { _LastTime=value;}
    get { return _LastTime;}
}
}
}
