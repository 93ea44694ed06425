/*
 * Holds one key/value entry as two ints, each with an optional prompt string, plus a remark.
 * DictKey and DictValue are both flagged IsPrimaryKey, so a row is identified by the pair rather
 * than by either number alone. Setters write the field and then call SetFieldChanged with the
 * column's CN constant, and there are no audit columns.
 */
using System;
using SelvaZa.DbCore.Entitys;
namespace SelvaZa.AccountManager.DBModel
{
	[Serializable]
	public class TDictionary : EntityBase
	{
		
		#region Model
		/// <summary>
		/// Both key ints default to 0, so an unset instance already carries the pair (0, 0).
		/// </summary>
		int _DictKey;
		string _DictKeyPrompt;
		int _DictValue;
		string _DictValuePrompt;
		string _Remark;

        /// <summary>
        /// 字段名DictKey的常量
        /// </summary>
        public const string CNDictKey = "DictKey";
        /// <summary>
        /// 字段名DictKeyPrompt的常量
        /// </summary>
        public const string CNDictKeyPrompt = "DictKeyPrompt";
        /// <summary>
        /// 字段名DictValue的常量
        /// </summary>
        public const string CNDictValue = "DictValue";
        /// <summary>
        /// 字段名DictValuePrompt的常量
        /// </summary>
        public const string CNDictValuePrompt = "DictValuePrompt";
        /// <summary>
        /// 字段名Remark的常量
        /// </summary>
        public const string CNRemark = "Remark";

		/// <summary>
		/// 
		/// 对应数据库字段DictKey
		/// </summary>
        [EntityAttribute(ColumnName="DictKey",IsPrimaryKey=true,IsNotNull=true)]
		public int DictKey
		{
			set{ _DictKey=value; SetFieldChanged(CNDictKey);}
			get{return _DictKey;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段DictKeyPrompt
		/// </summary>
        [EntityAttribute(ColumnName="DictKeyPrompt")]
		public string DictKeyPrompt
		{
			set{ _DictKeyPrompt=value; SetFieldChanged(CNDictKeyPrompt);}
			get{return _DictKeyPrompt;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段DictValue
		/// </summary>
        [EntityAttribute(ColumnName="DictValue",IsPrimaryKey=true,IsNotNull=true)]
		public int DictValue
		{
			// Changing DictValue changes half of the key, and it is reported through
			// SetFieldChanged like any other column.
			set{ _DictValue=value; SetFieldChanged(CNDictValue);}
			get{return _DictValue;}
		}
		/// <summary>
		/// 
		/// 对应数据库字段DictValuePrompt
		/// </summary>
        [EntityAttribute(ColumnName="DictValuePrompt")]
		public string DictValuePrompt
		{
			set{ _DictValuePrompt=value; SetFieldChanged(CNDictValuePrompt);}
			get{return _DictValuePrompt;}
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
		#endregion Model

	}
}
