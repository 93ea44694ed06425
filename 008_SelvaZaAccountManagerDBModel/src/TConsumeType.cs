/*
 * Holds one type record with a parent id, a name in three forms, a use count, an ordering number,
 * several flags and audit columns, and also implements SelvaZa.Utils.ITreeModel. Like the other
 * entities, it wraps private fields in properties that declare their column through
 * EntityAttribute and call SetFieldChanged with the CN constant after each write. Caption is the
 * one member outside that pattern. It is flagged IsNotField, has no setter and simply returns
 * TypeName, so it follows whatever TypeName currently holds without a SetFieldChanged call of its
 * own.
 */
using System;
using SelvaZa.DbCore.Entitys;
namespace SelvaZa.AccountManager.DBModel
{
	[Serializable]
    public class TConsumeType : EntityBase, SelvaZa.Utils.ITreeModel
	{
		
		#region Model
		string _Id;
		/// <summary>
		/// PId has no IsNotNull flag here, so the mapping allows a null PId. In TConsumeTypeTree,
		/// by contrast, PId is marked not-null.
		/// </summary>
		string _PId;
		string _TypeName;
		/// <summary>
		/// TypeNamePY and TypeNameWB are separate columns. Setting TypeName does not fill them, so
		/// each is assigned on its own.
		/// </summary>
		string _TypeNamePY;
		string _TypeNameWB;
		/// <summary>
		/// UseCount is an int that starts at 0. The class never increments it, so any counting
		/// happens wherever a caller sets the property.
		/// </summary>
		int _UseCount;
		string _Remark;
		bool _IsType;
		/// <summary>
		/// OrderNo is a plain int, and the class applies no uniqueness or range check to it.
		/// </summary>
		int _OrderNo;
		/// <summary>
		/// IsBalanceOut and IsBalanceIn are independent bools, and the class lets both be true or
		/// both be false.
		/// </summary>
		bool _IsBalanceOut;
		bool _IsBalanceIn;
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
        /// 字段名TypeName的常量
        /// </summary>
        public const string CNTypeName = "TypeName";
        /// <summary>
        /// 字段名TypeNamePY的常量
        /// </summary>
        public const string CNTypeNamePY = "TypeNamePY";
        /// <summary>
        /// 字段名TypeNameWB的常量
        /// </summary>
        public const string CNTypeNameWB = "TypeNameWB";
        /// <summary>
        /// 字段名UseCount的常量
        /// </summary>
        public const string CNUseCount = "UseCount";
        /// <summary>
        /// 字段名Remark的常量
        /// </summary>
        public const string CNRemark = "Remark";
        /// <summary>
        /// 字段名IsType的常量
        /// </summary>
        public const string CNIsType = "IsType";
        /// <summary>
        /// 字段名OrderNo的常量
        /// </summary>
        public const string CNOrderNo = "OrderNo";
        /// <summary>
        /// 字段名IsBalanceOut的常量
        /// </summary>
        public const string CNIsBalanceOut = "IsBalanceOut";
        /// <summary>
        /// 字段名IsBalanceIn的常量
        /// </summary>
        public const string CNIsBalanceIn = "IsBalanceIn";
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
			// Id is the key column. As a string it is null on a new instance until it is assigned.
			set{ _Id=value; SetFieldChanged(CNId);}
			get{return _Id;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段PId
		/// </summary>
        [EntityAttribute(ColumnName="PId")]
		public string PId
		{
			// Assigning PId does not check that the parent exists or that the node is not its own
			// ancestor; the class stores whatever string it is given.
			set{ _PId=value; SetFieldChanged(CNPId);}
			get{return _PId;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段TypeName
		/// </summary>
        [EntityAttribute(ColumnName="TypeName",IsNotNull=true)]
		public string TypeName
		{
			// Caption returns TypeName, so setting TypeName also changes what Caption reports.
			// SetFieldChanged is called for TypeName only.
			set{ _TypeName=value; SetFieldChanged(CNTypeName);}
			get{return _TypeName;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段TypeNamePY
		/// </summary>
        [EntityAttribute(ColumnName="TypeNamePY")]
		public string TypeNamePY
		{
			set{ _TypeNamePY=value; SetFieldChanged(CNTypeNamePY);}
			get{return _TypeNamePY;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段TypeNameWB
		/// </summary>
        [EntityAttribute(ColumnName="TypeNameWB")]
		public string TypeNameWB
		{
			set{ _TypeNameWB=value; SetFieldChanged(CNTypeNameWB);}
			get{return _TypeNameWB;}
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
		/// 对应数据库字段IsType
		/// </summary>
        [EntityAttribute(ColumnName="IsType",IsNotNull=true)]
		public bool IsType
		{
			// IsType is stored as given. Nothing in the class links it to PId or to whether the
			// row has children.
			set{ _IsType=value; SetFieldChanged(CNIsType);}
			get{return _IsType;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段OrderNo
		/// </summary>
        [EntityAttribute(ColumnName="OrderNo",IsNotNull=true)]
		public int OrderNo
		{
			set{ _OrderNo=value; SetFieldChanged(CNOrderNo);}
			get{return _OrderNo;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段IsBalanceOut
		/// </summary>
        [EntityAttribute(ColumnName="IsBalanceOut",IsNotNull=true)]
		public bool IsBalanceOut
		{
			set{ _IsBalanceOut=value; SetFieldChanged(CNIsBalanceOut);}
			get{return _IsBalanceOut;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段IsBalanceIn
		/// </summary>
        [EntityAttribute(ColumnName="IsBalanceIn",IsNotNull=true)]
		public bool IsBalanceIn
		{
			set{ _IsBalanceIn=value; SetFieldChanged(CNIsBalanceIn);}
			get{return _IsBalanceIn;}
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
        /// <summary>
        /// 实现标题
        /// </summary>
        [EntityAttribute(IsNotField = true)]
        public string Caption
        {
            // Caption reads through the TypeName property rather than the field and returns null
            // when TypeName is unset. Its IsNotField flag marks it as something other than a
            // column.
            get { return TypeName; }
        }


	}
}
