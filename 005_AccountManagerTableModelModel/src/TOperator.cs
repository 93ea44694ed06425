using global::SelvaZa.Framework.Common.EntityTableAttribute;
using global::SelvaZa.Framework.Common.Models.TableModel;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

namespace AccountManager.TableModel.Model
{
    /// <summary>
    /// 操作员表
/// </summary>
[EntityTable("t_operator")]
public partial class TOperator : ModelBase
{
    /// <summary>
    /// Get或Set 操作员
    /// 键类型
    /// </summary>
    [EntityField("id",EntityFieldOption.PrimaryKey)]
    public string Id
    {
        // Id is the only property marked PrimaryKey with EntityFieldOption, so the data layer keys
        // operator rows on this column.
        set { _Id=value;}
        get { return _Id;}
    }
    /// <summary>
    /// Get或Set 名称
    /// </summary>
    [EntityField("name")]
    public string Name
    {
        set { _Name=value;}
        get { return _Name;}
    }
    /// <summary>
    /// Get或Set 名称(拼音
/// 首字母)
/// </summary>
[EntityField("name_py")]
public string NamePY
{
    set { _NamePY=value;}
    get { return _NamePY;}
}
/// <summary>
/// Get或Set 登录帐户名
/// </summary>
[EntityField("login_name")]
public string LoginName
{
    set { _LoginName=value;}
    get { return _LoginName;}
}
/// <summary>
/// Get或Set 登录密码
/// </summary>
[EntityField("login_pwd")]
public string LoginPwd
{
    // The value is stored and returned exactly as given, with no hashing or checks in this setter.
    set { _LoginPwd=value;}
    get { return _LoginPwd;}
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
    // OperatorId on an operator row is a column separate from Id, so the two need not hold the
    // same value.
    set { _OperatorId=value;}
    get { return _OperatorId;}
}
/// <summary>
/// Get或Set 删除标识
/// </summary>
[EntityField("is_del")]
public bool IsDel
{
    // IsDel maps the is_del flag. Rows stay in the table, and any filtering on this flag happens
    // outside this class.
    set { _IsDel=value;}
    get { return _IsDel;}
}
}
}
