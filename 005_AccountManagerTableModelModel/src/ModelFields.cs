/*
 * Declares only the private backing fields of the partial model classes for operators, accounts,
 * consume types, consumes, the dictionary, VConsume and VConsumeType. No code here reads or writes
 * them.
 */
using System;

namespace AccountManager.TableModel.Model
{
    /// <summary>
    /// 操作员表 字段
    /// </summary>
    public partial class TOperator
    {
        #region 字段
        private string _Id;
        private string _Name;
        private string _NamePY;
        private string _LoginName;
        private string _LoginPwd;
        /// <summary>
        /// Non-nullable DateTime fields such as this one hold DateTime.MinValue until assigned, so
        /// an unset time is never null.
        /// </summary>
        private DateTime _AddTime;
        private DateTime _LastTime;
        private string _OperatorId;
        private bool _IsDel;
        #endregion 字段
    }

    /// <summary>
    /// 账簿 字段
    /// </summary>
    public partial class TAccount
    {
        #region 字段
        private string _Id;
        private string _ActName;
        private string _ActNamePY;
        private string _Remark;
        /// <summary>
        /// Money fields use decimal, so amounts like 0.1 are stored exactly rather than as binary
        /// fractions.
        /// </summary>
        private decimal _Balance;
        private int _UseCount;
        private string _OperatorId;
        private DateTime _AddTime;
        private DateTime _LastTime;
        #endregion 字段
    }

    /// <summary>
    /// 消费类型 字段
    /// </summary>
    public partial class TConsumeType
    {
        #region 字段
        private string _Id;
        private string _TypeName;
        private string _TypeNamePY;
        private int _UseCount;
        private int _Category;
        private bool _IsPublic;
        private string _Remark;
        private string _OperatorId;
        private DateTime _LastTime;
        private DateTime _AddTime;
        #endregion 字段
    }

    /// <summary>
    /// 记账消费表 字段
    /// </summary>
    public partial class TConsume
    {
        #region 字段
        private string _Id;
        private string _ConsumeName;
        private string _ConsumeTypeId;
        /// <summary>
        /// Unlike the string ids, the balance type id is an int; VConsume pairs it with
        /// _BalanceTypeName.
        /// </summary>
        private int _BalanceTypeId;
        /// <summary>
        /// JiZhangView fills the matching AccountId and ConsumeTypeId from text box Tags converted
        /// to strings.
        /// </summary>
        private string _AccountId;
        private decimal _Amount;
        private decimal _Balance;
        private string _Remark;
        private DateTime _ConsumeDate;
        private bool _IsCancel;
        private DateTime _AddTime;
        private DateTime _LastTime;
        private string _OperatorId;
        #endregion 字段
    }

    /// <summary>
    /// 字典表 字段
    /// </summary>
    public partial class TDictionary
    {
        #region 字段
        /// <summary>
        /// Key and value are both int, each with its own prompt string beside it.
        /// </summary>
        private int _DictKey;
        private string _DictKeyPrompt;
        private int _DictValue;
        private string _DictValuePrompt;
        #endregion 字段
    }

    /// <summary>
    /// 记账消费表 字段
    /// </summary>
    public partial class VConsume
    {
        #region 字段
        /// <summary>
        /// Carries every TConsume field plus the consume type, balance type and account names.
        /// JiZhangView's grid columns bind to ConsumeTypeName, BalanceTypeName, AccountName and
        /// Balance, which match these fields without the underscore.
        /// </summary>
        private string _Id;
        private string _ConsumeName;
        private string _ConsumeTypeId;
        private string _ConsumeTypeName;
        private int _BalanceTypeId;
        private string _BalanceTypeName;
        private string _AccountId;
        private string _AccountName;
        private decimal _Amount;
        private decimal _Balance;
        private string _Remark;
        private DateTime _ConsumeDate;
        private bool _IsCancel;
        private DateTime _AddTime;
        private DateTime _LastTime;
        private string _OperatorId;
        #endregion 字段
    }

    /// <summary>
    /// 消费类型 字段
    /// </summary>
    public partial class VConsumeType
    {
        #region 字段
        /// <summary>
        /// Has every TConsumeType field plus _CategoryName and _OperatorName, name strings beside
        /// the int category and the operator id.
        /// </summary>
        private string _Id;
        private string _TypeName;
        private string _TypeNamePY;
        private int _UseCount;
        private int _Category;
        private bool _IsPublic;
        private string _CategoryName;
        private string _Remark;
        private string _OperatorId;
        private string _OperatorName;
        private DateTime _LastTime;
        private DateTime _AddTime;
        #endregion 字段
    }
}
