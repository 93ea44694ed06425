/*
 * Maps each row of the t_dictionary table to an object. The EntityTable and EntityField attributes
 * tie the class and each property to a table or column name. Every property only stores or returns
 * its underscore-prefixed field, so values pass through unchanged, and no column here is marked as
 * a primary key.
 */
using global::SelvaZa.Framework.Common.EntityTableAttribute;
using global::SelvaZa.Framework.Common.Models.TableModel;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

namespace AccountManager.TableModel.Model
{
    /// <summary>
    /// 字典表
/// </summary>
[EntityTable("t_dictionary")]
public partial class TDictionary : ModelBase
{
    /// <summary>
    /// Get或Set 字典
    /// </summary>
    [EntityField("dict_key")]
    public int DictKey
    {
        set { _DictKey=value;}
        get { return _DictKey;}
    }
    /// <summary>
    /// Get或Set 字典
    /// </summary>
    [EntityField("dict_key_prompt")]
    public string DictKeyPrompt
    {
        set { _DictKeyPrompt=value;}
        get { return _DictKeyPrompt;}
    }
    /// <summary>
    /// Get或Set 字典数
    /// </summary>
    [EntityField("dict_value")]
    public int DictValue
    {
        // Integer column like DictKey; each integer column has a separate string prompt column
        // beside it.
        set { _DictValue=value;}
        get { return _DictValue;}
    }
    /// <summary>
    /// Get或Set 字典
/// </summary>
[EntityField("dict_value_prompt")]
public string DictValuePrompt
{
    set { _DictValuePrompt=value;}
    get { return _DictValuePrompt;}
}
}
}
