/*
 * Holds one tree record with its own Id and TreeName, a required parent id, an optional type id
 * and name, and the usual creation and last-change audit columns. Each property writes its private
 * field and then calls SetFieldChanged with the CN constant for that column, and EntityAttribute
 * names each column and marks Id as the key. Unlike TConsumeType, it does not implement ITreeModel
 * and has no Caption.
 */
using System;
using SelvaZa.DbCore.Entitys;
namespace SelvaZa.AccountManager.DBModel
{
	[Serializable]
	public class TConsumeTypeTree : EntityBase
	{
		
		#region Model
		string _Id;
		/// <summary>
		/// PId is flagged IsNotNull here, unlike TConsumeType.PId, but as a string it is still null
		/// in memory until a setter runs.
		/// </summary>
		string _PId;
		string _TreeName;
		/// <summary>
		/// ConsumeTypeId and ConsumeTypeName are optional columns. The class stores them as given
		/// and keeps no reference to a TConsumeType instance.
		/// </summary>
		string _ConsumeTypeId;
		string _ConsumeTypeName;
		/// <summary>
		/// AddTime is the only audit column marked not-null. As a DateTime it defaults to
		/// DateTime.MinValue if it is never set.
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
        /// 字段名PId的常量
        /// </summary>
        public const string CNPId = "PId";
        /// <summary>
        /// 字段名TreeName的常量
        /// </summary>
        public const string CNTreeName = "TreeName";
        /// <summary>
        /// 字段名ConsumeTypeId的常量
        /// </summary>
        public const string CNConsumeTypeId = "ConsumeTypeId";
        /// <summary>
        /// 字段名ConsumeTypeName的常量
        /// </summary>
        public const string CNConsumeTypeName = "ConsumeTypeName";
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
			// Every setter follows the same two steps, storing the value and then reporting it, so
			// the property already returns the new value when SetFieldChanged runs.
			set{ _Id=value; SetFieldChanged(CNId);}
			get{return _Id;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段PId
		/// </summary>
        [EntityAttribute(ColumnName="PId",IsNotNull=true)]
		public string PId
		{
			// Assigning PId checks nothing about the target row, including whether it equals this
			// row's own Id.
			set{ _PId=value; SetFieldChanged(CNPId);}
			get{return _PId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段TreeName
		/// </summary>
        [EntityAttribute(ColumnName="TreeName",IsNotNull=true)]
		public string TreeName
		{
			// TreeName is separate from ConsumeTypeName, and setting one leaves the other
			// unchanged.
			set{ _TreeName=value; SetFieldChanged(CNTreeName);}
			get{return _TreeName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段ConsumeTypeId
		/// </summary>
        [EntityAttribute(ColumnName="ConsumeTypeId")]
		public string ConsumeTypeId
		{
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
			// LastTime is nullable, so null means it was never assigned.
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
