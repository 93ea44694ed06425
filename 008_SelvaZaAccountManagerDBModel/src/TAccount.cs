/*
 * Holds one account record as an EntityBase subclass. Private fields back public properties, and
 * each property carries an EntityAttribute that names its column and flags the key and not-null
 * columns. Each setter stores the value and then calls SetFieldChanged with the matching CN
 * constant, so the base class receives a column name on every assignment, including one that
 * repeats the current value. The CN constants repeat the ColumnName strings in the attributes, so
 * renaming a column means changing both places.
 */
using System;
using SelvaZa.DbCore.Entitys;
namespace SelvaZa.AccountManager.DBModel
{
	[Serializable]
	public class TAccount : EntityBase
	{
		
		#region Model
		/// <summary>
		/// The fields are private and are written only through the properties below; a direct write
		/// to one of them inside the class would not reach SetFieldChanged.
		/// </summary>
		string _Id;
		string _AccountName;
		string _AccountNameCode;
		/// <summary>
		/// Balance, UseCount and IsDel are value types, so a new instance reports 0, 0 and false
		/// for them even though nothing has been assigned and their columns are marked not-null.
		/// </summary>
		decimal _Balance;
		int _UseCount;
		string _Remark;
		bool _IsDel;
		/// <summary>
		/// AddTime holds DateTime.MinValue until it is set, while LastTime is nullable and stays
		/// null until its setter assigns it.
		/// </summary>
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
        /// 字段名AccountName的常量
        /// </summary>
        public const string CNAccountName = "AccountName";
        /// <summary>
        /// 字段名AccountNameCode的常量
        /// </summary>
        public const string CNAccountNameCode = "AccountNameCode";
        /// <summary>
        /// 字段名Balance的常量
        /// </summary>
        public const string CNBalance = "Balance";
        /// <summary>
        /// 字段名UseCount的常量
        /// </summary>
        public const string CNUseCount = "UseCount";
        /// <summary>
        /// 字段名Remark的常量
        /// </summary>
        public const string CNRemark = "Remark";
        /// <summary>
        /// 字段名IsDel的常量
        /// </summary>
        public const string CNIsDel = "IsDel";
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
			// Id is the only column flagged IsPrimaryKey here. As a string it starts out null, and
			// the class does not reject null even though the attribute says IsNotNull.
			set{ _Id=value; SetFieldChanged(CNId);}
			get{return _Id;}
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
		/// 对应数据库字段AccountNameCode
		/// </summary>
        [EntityAttribute(ColumnName="AccountNameCode")]
		public string AccountNameCode
		{
			set{ _AccountNameCode=value; SetFieldChanged(CNAccountNameCode);}
			get{return _AccountNameCode;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段Balance
		/// </summary>
        [EntityAttribute(ColumnName="Balance",IsNotNull=true)]
		public decimal Balance
		{
			// Balance is stored as a decimal, so amounts keep exact base-ten digits instead of
			// binary floating-point rounding.
			set{ _Balance=value; SetFieldChanged(CNBalance);}
			get{return _Balance;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段UseCount
		/// </summary>
        [EntityAttribute(ColumnName="UseCount",IsNotNull=true)]
		public int UseCount
		{
			set{ _UseCount=value; SetFieldChanged(CNUseCount);}
			get{return _UseCount;}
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
		/// 对应数据库字段IsDel
		/// </summary>
        [EntityAttribute(ColumnName="IsDel",IsNotNull=true)]
		public bool IsDel
		{
			// IsDel is an ordinary column like the others. Setting or clearing it goes through the
			// same SetFieldChanged call, and nothing else in the class reacts to it.
			set{ _IsDel=value; SetFieldChanged(CNIsDel);}
			get{return _IsDel;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段AddTime
		/// </summary>
        [EntityAttribute(ColumnName="AddTime",IsNotNull=true)]
		public DateTime AddTime
		{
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
