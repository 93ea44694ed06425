/*
 * Holds one record with an amount, a balance, income and cancel flags, and the id and name of both
 * an account and a type, plus the same add and last audit columns as the other entities in this
 * namespace. Each public property wraps a private field and declares its column through
 * EntityAttribute. On every set it writes the field first and then passes its CN constant to
 * SetFieldChanged. The id columns are strings, matching the string Id keys of TAccount and
 * TConsumeType, except BalanceTypeId, which is an int. Nothing here derives Balance from Amount;
 * both are plain stored values.
 */
using System;
using SelvaZa.DbCore.Entitys;
namespace SelvaZa.AccountManager.DBModel
{
	[Serializable]
	public class TConsume : EntityBase
	{
		
		#region Model
		/// <summary>
		/// There are twenty-two private fields, one per column. Only the properties write them, and
		/// each write is paired with a SetFieldChanged call.
		/// </summary>
		string _Id;
		DateTime _ConsumeDate;
		string _ConsumeName;
		string _ConsumeTypeId;
		string _ConsumeTypeName;
		/// <summary>
		/// BalanceTypeId is an int, unlike the string ids around it, so an unset instance holds 0
		/// rather than null.
		/// </summary>
		int _BalanceTypeId;
		string _BalanceTypeName;
		/// <summary>
		/// AccountId and AccountName are separate columns, and setting one leaves the other
		/// untouched.
		/// </summary>
		string _AccountId;
		string _AccountName;
		/// <summary>
		/// Amount and Balance are decimals that default to 0. The class applies no sign rule and
		/// keeps IsIncome as a separate flag beside Amount.
		/// </summary>
		decimal _Amount;
		decimal _Balance;
		bool _IsIncome;
		/// <summary>
		/// IsCancel and CancelRemark are independent fields. Setting IsCancel neither requires nor
		/// clears a CancelRemark.
		/// </summary>
		bool _IsCancel;
		string _CancelRemark;
		/// <summary>
		/// RelationlId is a string column with no key flag and no IsNotNull flag, so the class ties
		/// it to no other record.
		/// </summary>
		string _RelationlId;
		string _Remark;
		DateTime _AddTime;
		string _AddUserId;
		string _AddHost;
		DateTime? _LastTime;
		string _LastHost;
		string _LastUserId;

        /// <summary>
        /// 字段名Id的常量
        /// </summary>
        public const string CNId = "Id";
        /// <summary>
        /// 字段名ConsumeDate的常量
        /// </summary>
        public const string CNConsumeDate = "ConsumeDate";
        /// <summary>
        /// 字段名ConsumeName的常量
        /// </summary>
        public const string CNConsumeName = "ConsumeName";
        /// <summary>
        /// 字段名ConsumeTypeId的常量
        /// </summary>
        public const string CNConsumeTypeId = "ConsumeTypeId";
        /// <summary>
        /// 字段名ConsumeTypeName的常量
        /// </summary>
        public const string CNConsumeTypeName = "ConsumeTypeName";
        /// <summary>
        /// 字段名BalanceTypeId的常量
        /// </summary>
        public const string CNBalanceTypeId = "BalanceTypeId";
        /// <summary>
        /// 字段名BalanceTypeName的常量
        /// </summary>
        public const string CNBalanceTypeName = "BalanceTypeName";
        /// <summary>
        /// 字段名AccountId的常量
        /// </summary>
        public const string CNAccountId = "AccountId";
        /// <summary>
        /// 字段名AccountName的常量
        /// </summary>
        public const string CNAccountName = "AccountName";
        /// <summary>
        /// 字段名Amount的常量
        /// </summary>
        public const string CNAmount = "Amount";
        /// <summary>
        /// 字段名Balance的常量
        /// </summary>
        public const string CNBalance = "Balance";
        /// <summary>
        /// 字段名IsIncome的常量
        /// </summary>
        public const string CNIsIncome = "IsIncome";
        /// <summary>
        /// 字段名IsCancel的常量
        /// </summary>
        public const string CNIsCancel = "IsCancel";
        /// <summary>
        /// 字段名CancelRemark的常量
        /// </summary>
        public const string CNCancelRemark = "CancelRemark";
        /// <summary>
        /// 字段名RelationlId的常量
        /// </summary>
        public const string CNRelationlId = "RelationlId";
        /// <summary>
        /// 字段名Remark的常量
        /// </summary>
        public const string CNRemark = "Remark";
        /// <summary>
        /// 字段名AddTime的常量
        /// </summary>
        public const string CNAddTime = "AddTime";
        /// <summary>
        /// 字段名AddUserId的常量
        /// </summary>
        public const string CNAddUserId = "AddUserId";
        /// <summary>
        /// 字段名AddHost的常量
        /// </summary>
        public const string CNAddHost = "AddHost";
        /// <summary>
        /// 字段名LastTime的常量
        /// </summary>
        public const string CNLastTime = "LastTime";
        /// <summary>
        /// 字段名LastHost的常量
        /// </summary>
        public const string CNLastHost = "LastHost";
        /// <summary>
        /// 字段名LastUserId的常量
        /// </summary>
        public const string CNLastUserId = "LastUserId";

		/// <summary>
		/// 
		/// 对应数据库字段Id
		/// </summary>
        [EntityAttribute(ColumnName="Id",IsPrimaryKey=true,IsNotNull=true)]
		public string Id
		{
			set{ _Id=value; SetFieldChanged(CNId);}
			get{return _Id;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段ConsumeDate
		/// </summary>
        [EntityAttribute(ColumnName="ConsumeDate",IsNotNull=true)]
		public DateTime ConsumeDate
		{
			// ConsumeDate is a non-nullable DateTime marked not-null and separate from AddTime. An
			// instance that never sets it holds DateTime.MinValue.
			set{ _ConsumeDate=value; SetFieldChanged(CNConsumeDate);}
			get{return _ConsumeDate;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段ConsumeName
		/// </summary>
        [EntityAttribute(ColumnName="ConsumeName")]
		public string ConsumeName
		{
			set{ _ConsumeName=value; SetFieldChanged(CNConsumeName);}
			get{return _ConsumeName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段ConsumeTypeId
		/// </summary>
        [EntityAttribute(ColumnName="ConsumeTypeId")]
		public string ConsumeTypeId
		{
			// ConsumeTypeId and ConsumeTypeName carry no IsNotNull flag, unlike AccountId and
			// AccountName, so the mapping lets a record leave the type empty.
			set{ _ConsumeTypeId=value; SetFieldChanged(CNConsumeTypeId);}
			get{return _ConsumeTypeId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段ConsumeTypeName
		/// </summary>
        [EntityAttribute(ColumnName="ConsumeTypeName")]
		public string ConsumeTypeName
		{
			set{ _ConsumeTypeName=value; SetFieldChanged(CNConsumeTypeName);}
			get{return _ConsumeTypeName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段BalanceTypeId
		/// </summary>
        [EntityAttribute(ColumnName="BalanceTypeId",IsNotNull=true)]
		public int BalanceTypeId
		{
			set{ _BalanceTypeId=value; SetFieldChanged(CNBalanceTypeId);}
			get{return _BalanceTypeId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段BalanceTypeName
		/// </summary>
        [EntityAttribute(ColumnName="BalanceTypeName",IsNotNull=true)]
		public string BalanceTypeName
		{
			// BalanceTypeName is marked not-null while its id is a plain int. The int can never be
			// null, but this name string can still be null in memory until it is assigned.
			set{ _BalanceTypeName=value; SetFieldChanged(CNBalanceTypeName);}
			get{return _BalanceTypeName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段AccountId
		/// </summary>
        [EntityAttribute(ColumnName="AccountId",IsNotNull=true)]
		public string AccountId
		{
			set{ _AccountId=value; SetFieldChanged(CNAccountId);}
			get{return _AccountId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段AccountName
		/// </summary>
        [EntityAttribute(ColumnName="AccountName",IsNotNull=true)]
		public string AccountName
		{
			set{ _AccountName=value; SetFieldChanged(CNAccountName);}
			get{return _AccountName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段Amount
		/// </summary>
        [EntityAttribute(ColumnName="Amount",IsNotNull=true)]
		public decimal Amount
		{
			// The setter stores the value as given, with no rounding or range check, so zero or
			// negative amounts pass through unchanged.
			set{ _Amount=value; SetFieldChanged(CNAmount);}
			get{return _Amount;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段Balance
		/// </summary>
        [EntityAttribute(ColumnName="Balance",IsNotNull=true)]
		public decimal Balance
		{
			// Balance is an independent stored column, and assigning Amount does not change it.
			set{ _Balance=value; SetFieldChanged(CNBalance);}
			get{return _Balance;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段IsIncome
		/// </summary>
        [EntityAttribute(ColumnName="IsIncome",IsNotNull=true)]
		public bool IsIncome
		{
			set{ _IsIncome=value; SetFieldChanged(CNIsIncome);}
			get{return _IsIncome;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段IsCancel
		/// </summary>
        [EntityAttribute(ColumnName="IsCancel",IsNotNull=true)]
		public bool IsCancel
		{
			// Toggling IsCancel reports through SetFieldChanged like any other column; no other
			// field is altered.
			set{ _IsCancel=value; SetFieldChanged(CNIsCancel);}
			get{return _IsCancel;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段CancelRemark
		/// </summary>
        [EntityAttribute(ColumnName="CancelRemark")]
		public string CancelRemark
		{
			set{ _CancelRemark=value; SetFieldChanged(CNCancelRemark);}
			get{return _CancelRemark;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段RelationlId
		/// </summary>
        [EntityAttribute(ColumnName="RelationlId")]
		public string RelationlId
		{
			set{ _RelationlId=value; SetFieldChanged(CNRelationlId);}
			get{return _RelationlId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段Remark
		/// </summary>
        [EntityAttribute(ColumnName="Remark")]
		public string Remark
		{
			set{ _Remark=value; SetFieldChanged(CNRemark);}
			get{return _Remark;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段AddTime
		/// </summary>
        [EntityAttribute(ColumnName="AddTime",IsNotNull=true)]
		public DateTime AddTime
		{
			// AddTime, AddUserId and AddHost form the creation audit set. Only AddTime is flagged
			// not-null, and it is a non-nullable DateTime.
			set{ _AddTime=value; SetFieldChanged(CNAddTime);}
			get{return _AddTime;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段AddUserId
		/// </summary>
        [EntityAttribute(ColumnName="AddUserId")]
		public string AddUserId
		{
			set{ _AddUserId=value; SetFieldChanged(CNAddUserId);}
			get{return _AddUserId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段AddHost
		/// </summary>
        [EntityAttribute(ColumnName="AddHost")]
		public string AddHost
		{
			set{ _AddHost=value; SetFieldChanged(CNAddHost);}
			get{return _AddHost;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LastTime
		/// </summary>
        [EntityAttribute(ColumnName="LastTime")]
		public DateTime? LastTime
		{
			// LastTime is a DateTime?, so null means it was never assigned, which a plain DateTime
			// could not show.
			set{ _LastTime=value; SetFieldChanged(CNLastTime);}
			get{return _LastTime;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LastHost
		/// </summary>
        [EntityAttribute(ColumnName="LastHost")]
		public string LastHost
		{
			set{ _LastHost=value; SetFieldChanged(CNLastHost);}
			get{return _LastHost;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LastUserId
		/// </summary>
        [EntityAttribute(ColumnName="LastUserId")]
		public string LastUserId
		{
			set{ _LastUserId=value; SetFieldChanged(CNLastUserId);}
			get{return _LastUserId;}
		}
		#endregion Model

	}
}
