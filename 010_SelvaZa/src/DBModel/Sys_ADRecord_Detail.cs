/*
 * Maps a Sys_ADRecord_Detail row with the same pattern: a backing field, a CN column-name constant
 * and an attributed property for each column. Each setter stores the value and then calls
 * SetFieldChanged. Only Id and OrderNo are flagged IsNotNull, so the six string columns carry no
 * flag and may be left null.
 */
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DBModel
{
    public partial class Sys_ADRecord_Detail : EntityBase
    {
		private string _Id;
		private string _RecordId;
		private string _FieldName;
		private string _CompareSignStr;
		private string _SearchValue;
		private string _ConnectorSignStr;
		private string _DataTypeStr;
		/// <summary>
		/// OrderNo is an int, so an entity that is never given an OrderNo holds 0 and never null.
		/// </summary>
		private int _OrderNo;
		public const string CNId = "Id";
		public const string CNRecordId = "RecordId";
		public const string CNFieldName = "FieldName";
		public const string CNCompareSignStr = "CompareSignStr";
		public const string CNSearchValue = "SearchValue";
		public const string CNConnectorSignStr = "ConnectorSignStr";
		public const string CNDataTypeStr = "DataTypeStr";
		public const string CNOrderNo = "OrderNo";
		[EntityAttribute(ColumnName="Id",IsPrimaryKey=true , IsNotNull=true )]
		public string Id
		{
			get{ return _Id;}
			set
			{ 
				_Id=value;
				SetFieldChanged(CNId);
		    }
		}
		/// <summary>
		/// RecordId, FieldName, CompareSignStr, SearchValue, ConnectorSignStr and DataTypeStr are
		/// plain strings stored exactly as assigned; this class does no parsing or checking of
		/// them.
		/// </summary>
		[EntityAttribute(ColumnName="RecordId")]
		public string RecordId
		{
			get{ return _RecordId;}
			set
			{ 
				_RecordId=value;
				SetFieldChanged(CNRecordId);
		    }
		}
		[EntityAttribute(ColumnName="FieldName")]
		public string FieldName
		{
			get{ return _FieldName;}
			set
			{ 
				_FieldName=value;
				SetFieldChanged(CNFieldName);
		    }
		}
		[EntityAttribute(ColumnName="CompareSignStr")]
		public string CompareSignStr
		{
			get{ return _CompareSignStr;}
			set
			{ 
				_CompareSignStr=value;
				SetFieldChanged(CNCompareSignStr);
		    }
		}
		[EntityAttribute(ColumnName="SearchValue")]
		public string SearchValue
		{
			get{ return _SearchValue;}
			set
			{ 
				_SearchValue=value;
				SetFieldChanged(CNSearchValue);
		    }
		}
		[EntityAttribute(ColumnName="ConnectorSignStr")]
		public string ConnectorSignStr
		{
			get{ return _ConnectorSignStr;}
			set
			{ 
				_ConnectorSignStr=value;
				SetFieldChanged(CNConnectorSignStr);
		    }
		}
		[EntityAttribute(ColumnName="DataTypeStr")]
		public string DataTypeStr
		{
			get{ return _DataTypeStr;}
			set
			{ 
				_DataTypeStr=value;
				SetFieldChanged(CNDataTypeStr);
		    }
		}
		/// <summary>
		/// The setter writes the field before it calls SetFieldChanged, so the new number is
		/// already in place when that call runs.
		/// </summary>
		[EntityAttribute(ColumnName="OrderNo" , IsNotNull=true )]
		public int OrderNo
		{
			get{ return _OrderNo;}
			set
			{ 
				_OrderNo=value;
				SetFieldChanged(CNOrderNo);
		    }
		}
    }
}
