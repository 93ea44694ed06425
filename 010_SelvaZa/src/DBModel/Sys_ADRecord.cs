/*
 * Maps one row of the Sys_ADRecord table to an entity. Each column has a private backing field, a
 * CN-prefixed constant holding the column name, and a property whose EntityAttribute gives the
 * column name and flags. Every setter stores the value first and then calls the inherited
 * SetFieldChanged with the matching constant. Any assignment is therefore reported by column name,
 * even one that writes the value already held.
 */
using System;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DBModel
{
    public partial class Sys_ADRecord : EntityBase
    {
		/// <summary>
		/// Id is the only primary key, and every column in this table is flagged IsNotNull.
		/// </summary>
		private string _Id;
		private string _FormName;
		private string _DgvName;
		private string _Caption;
		private string _CaptionCode;
		private bool _IsPublic;
		private string _UserId;
		/// <summary>
		/// LastUseTime is a non-nullable DateTime, so an entity whose LastUseTime is never assigned
		/// holds default(DateTime), 0001-01-01 00:00:00, rather than null.
		/// </summary>
		private DateTime _LastUseTime;
		/// <summary>
		/// Each constant equals the ColumnName in the matching attribute. If one is renamed without
		/// the other, SetFieldChanged is passed a name the attribute no longer declares.
		/// </summary>
		public const string CNId = "Id";
		public const string CNFormName = "FormName";
		public const string CNDgvName = "DgvName";
		public const string CNCaption = "Caption";
		public const string CNCaptionCode = "CaptionCode";
		public const string CNIsPublic = "IsPublic";
		public const string CNUserId = "UserId";
		public const string CNLastUseTime = "LastUseTime";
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
		[EntityAttribute(ColumnName="FormName" , IsNotNull=true )]
		public string FormName
		{
			get{ return _FormName;}
			set
			{ 
				_FormName=value;
				SetFieldChanged(CNFormName);
		    }
		}
		[EntityAttribute(ColumnName="DgvName" , IsNotNull=true )]
		public string DgvName
		{
			get{ return _DgvName;}
			set
			{ 
				_DgvName=value;
				SetFieldChanged(CNDgvName);
		    }
		}
		[EntityAttribute(ColumnName="Caption" , IsNotNull=true )]
		public string Caption
		{
			get{ return _Caption;}
			set
			{ 
				_Caption=value;
				SetFieldChanged(CNCaption);
		    }
		}
		[EntityAttribute(ColumnName="CaptionCode" , IsNotNull=true )]
		public string CaptionCode
		{
			get{ return _CaptionCode;}
			set
			{ 
				_CaptionCode=value;
				SetFieldChanged(CNCaptionCode);
		    }
		}
		[EntityAttribute(ColumnName="IsPublic" , IsNotNull=true )]
		public bool IsPublic
		{
			get{ return _IsPublic;}
			set
			{ 
				_IsPublic=value;
				SetFieldChanged(CNIsPublic);
		    }
		}
		[EntityAttribute(ColumnName="UserId" , IsNotNull=true )]
		public string UserId
		{
			get{ return _UserId;}
			set
			{ 
				_UserId=value;
				SetFieldChanged(CNUserId);
		    }
		}
		[EntityAttribute(ColumnName="LastUseTime" , IsNotNull=true )]
		public DateTime LastUseTime
		{
			get{ return _LastUseTime;}
			set
			{ 
				_LastUseTime=value;
				SetFieldChanged(CNLastUseTime);
		    }
		}
    }
}
