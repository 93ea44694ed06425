/*
 * Holds one user record with a display name and a login name, a login password string, a role id,
 * a login count and last login time, two flags, and creation and last times. Each property wraps a
 * private field, declares its column with EntityAttribute, and on assignment stores the value and
 * then calls SetFieldChanged with the CN constant. Its audit set is shorter than in the other
 * entities: only AddTime and LastTime, with no user or host columns.
 */
using System;
using SelvaZa.DbCore.Entitys;
namespace SelvaZa.AccountManager.DBModel
{
	[Serializable]
	public class TUser : EntityBase
	{
		
		#region Model
		string _Id;
		string _UserName;
		string _LoginName;
		/// <summary>
		/// LoginPwd is held as a plain string. The class applies no hashing or other
		/// transformation, so it keeps exactly what the caller assigns.
		/// </summary>
		string _LoginPwd;
		string _RoleId;
		/// <summary>
		/// LoginCount starts at 0 and is never incremented here; any counting is done by assigning
		/// the property.
		/// </summary>
		int _LoginCount;
		/// <summary>
		/// LastLoginTime is nullable, so null means it was never assigned, which a plain DateTime
		/// could not express.
		/// </summary>
		DateTime? _LastLoginTime;
		/// <summary>
		/// IsUse and IsManager default to false on a new instance, even though both columns are
		/// marked not-null.
		/// </summary>
		bool _IsUse;
		bool _IsManager;
		DateTime _AddTime;
		DateTime? _LastTime;

        /// <summary>
        /// 字段名Id的常量
        /// </summary>
        public const string CNId = "Id";
        /// <summary>
        /// 字段名UserName的常量
        /// </summary>
        public const string CNUserName = "UserName";
        /// <summary>
        /// 字段名LoginName的常量
        /// </summary>
        public const string CNLoginName = "LoginName";
        /// <summary>
        /// 字段名LoginPwd的常量
        /// </summary>
        public const string CNLoginPwd = "LoginPwd";
        /// <summary>
        /// 字段名RoleId的常量
        /// </summary>
        public const string CNRoleId = "RoleId";
        /// <summary>
        /// 字段名LoginCount的常量
        /// </summary>
        public const string CNLoginCount = "LoginCount";
        /// <summary>
        /// 字段名LastLoginTime的常量
        /// </summary>
        public const string CNLastLoginTime = "LastLoginTime";
        /// <summary>
        /// 字段名IsUse的常量
        /// </summary>
        public const string CNIsUse = "IsUse";
        /// <summary>
        /// 字段名IsManager的常量
        /// </summary>
        public const string CNIsManager = "IsManager";
        /// <summary>
        /// 字段名AddTime的常量
        /// </summary>
        public const string CNAddTime = "AddTime";
        /// <summary>
        /// 字段名LastTime的常量
        /// </summary>
        public const string CNLastTime = "LastTime";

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
		/// 对应数据库字段UserName
		/// </summary>
        [EntityAttribute(ColumnName="UserName",IsNotNull=true)]
		public string UserName
		{
			set{ _UserName=value; SetFieldChanged(CNUserName);}
			get{return _UserName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LoginName
		/// </summary>
        [EntityAttribute(ColumnName="LoginName",IsNotNull=true)]
		public string LoginName
		{
			// LoginName is a separate column from UserName. The class enforces no uniqueness, so
			// duplicates are not rejected here.
			set{ _LoginName=value; SetFieldChanged(CNLoginName);}
			get{return _LoginName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LoginPwd
		/// </summary>
        [EntityAttribute(ColumnName="LoginPwd",IsNotNull=true)]
		public string LoginPwd
		{
			set{ _LoginPwd=value; SetFieldChanged(CNLoginPwd);}
			get{return _LoginPwd;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段RoleId
		/// </summary>
        [EntityAttribute(ColumnName="RoleId",IsNotNull=true)]
		public string RoleId
		{
			// RoleId is a required string column, and the class does not validate its content.
			set{ _RoleId=value; SetFieldChanged(CNRoleId);}
			get{return _RoleId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LoginCount
		/// </summary>
        [EntityAttribute(ColumnName="LoginCount",IsNotNull=true)]
		public int LoginCount
		{
			set{ _LoginCount=value; SetFieldChanged(CNLoginCount);}
			get{return _LoginCount;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段LastLoginTime
		/// </summary>
        [EntityAttribute(ColumnName="LastLoginTime")]
		public DateTime? LastLoginTime
		{
			set{ _LastLoginTime=value; SetFieldChanged(CNLastLoginTime);}
			get{return _LastLoginTime;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段IsUse
		/// </summary>
        [EntityAttribute(ColumnName="IsUse",IsNotNull=true)]
		public bool IsUse
		{
			// Flag setters report a change even when the new value equals the old one, because no
			// comparison is made before SetFieldChanged.
			set{ _IsUse=value; SetFieldChanged(CNIsUse);}
			get{return _IsUse;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段IsManager
		/// </summary>
        [EntityAttribute(ColumnName="IsManager",IsNotNull=true)]
		public bool IsManager
		{
			set{ _IsManager=value; SetFieldChanged(CNIsManager);}
			get{return _IsManager;}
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
		/// 对应数据库字段LastTime
		/// </summary>
        [EntityAttribute(ColumnName="LastTime")]
		public DateTime? LastTime
		{
			set{ _LastTime=value; SetFieldChanged(CNLastTime);}
			get{return _LastTime;}
		}
		#endregion Model

	}
}
