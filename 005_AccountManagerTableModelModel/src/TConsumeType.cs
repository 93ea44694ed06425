using System.ComponentModel;
using global::SelvaZa.Framework.Common.EntityTableAttribute;
using global::SelvaZa.Framework.Common.Models.TableModel;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

namespace AccountManager.TableModel.Model
{
    /// <summary>
    /// 消费类型
/// </summary>
[EntityTable("t_consume_type")]
public partial class TConsumeType : ModelBase
{
    /// <summary>
    /// Get或Set 消费流水
    /// 类型主键类型
    /// </summary>
    [EntityField("id")]
    public string Id
    {
        // TConsumeType maps the base table t_consume_type, so writes go here rather than through
        // the VConsumeType view.
        set { _Id=value;}
        get { return _Id;}
    }
    /// <summary>
    /// Get或Set 名称
    /// </summary>
    [EntityField("type_name")]
    public string TypeName
    {
        set { _TypeName=value;}
        get { return _TypeName;}
    }
    /// <summary>
    /// Get或Set 名称
/// 拼音首字母
/// </summary>
[EntityField("type_name_py")]
public string TypeNamePY
{
    // TypeNamePY holds a pinyin-initials form of TypeName, which is set separately and not
    // computed from it.
    set { _TypeNamePY=value;}
    get { return _TypeNamePY;}
}
/// <summary>
/// Get或Set 使用次数
/// </summary>
[EntityField("use_count")]
public int UseCount
{
    set { _UseCount=value;}
    get { return _UseCount;}
}
/// <summary>
/// Get或Set 分类
/// </summary>
[EntityField("category")]
public int Category
{
    set { _Category=value;}
    get { return _Category;}
}
/// <summary>
/// Get或Set 是否为
/// 公共模版
/// </summary>
[EntityField("is_public")]
public bool IsPublic
{
    // IsPublic marks a type as a shared template, and OperatorId still records the owner.
    set { _IsPublic=value;}
    get { return _IsPublic;}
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
/// Get或Set 所属操作员
/// </summary>
[EntityField("operator_id")]
public string OperatorId
{
    // OperatorId is stored as a string reference to an operator's id.
    set { _OperatorId=value;}
    get { return _OperatorId;}
}
/// <summary>
/// Get或Set 最后修改时间
/// </summary>
[EntityField("last_time")]
public DateTime LastTime
{
    set { _LastTime=value;}
    get { return _LastTime;}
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
}
}
