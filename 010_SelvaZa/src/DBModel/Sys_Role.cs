/*
 * Maps a Sys_Role row with ten columns. Each column is backed by a private field, named by a CN
 * constant and exposed through a property whose setter stores the value and then calls
 * SetFieldChanged with that constant. Only Id, RoleName and AddTime are flagged IsNotNull, and Id
 * alone is the primary key.
 */
using System;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DBModel
{
    public partial class Sys_Role : EntityBase
    {
		private string _Id;
		private string _RoleName;
		private string _RoleNamePY;
		private string _Remark;
		/// <summary>
		/// AddTime is a non-nullable DateTime, while LastTime is DateTime? with no IsNotNull flag,
		/// so of the two only LastTime can hold null. An unset AddTime holds DateTime.MinValue.
		/// </summary>
		private DateTime _AddTime;
		private string _AddUserId;
		private string _AddHost;
		private DateTime? _LastTime;
		private string _LastHost;
		private string _LastUserId;
		public const string CNId = "Id";
		public const string CNRoleName = "RoleName";
		public const string CNRoleNamePY = "RoleNamePY";
		public const string CNRemark = "Remark";
		public const string CNAddTime = "AddTime";
		public const string CNAddUserId = "AddUserId";
		public const string CNAddHost = "AddHost";
		public const string CNLastTime = "LastTime";
		public const string CNLastHost = "LastHost";
		public const string CNLastUserId = "LastUserId";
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
		[EntityAttribute(ColumnName="RoleName" , IsNotNull=true )]
		public string RoleName
		{
			get{ return _RoleName;}
			set
			{ 
				_RoleName=value;
				SetFieldChanged(CNRoleName);
		    }
		}
		/// <summary>
		/// RoleNamePY is a separate column with no tie to RoleName in this class, so setting
		/// RoleName leaves RoleNamePY as it was.
		/// </summary>
		[EntityAttribute(ColumnName="RoleNamePY")]
		public string RoleNamePY
		{
			get{ return _RoleNamePY;}
			set
			{ 
				_RoleNamePY=value;
				SetFieldChanged(CNRoleNamePY);
		    }
		}
		[EntityAttribute(ColumnName="Remark")]
		public string Remark
		{
			get{ return _Remark;}
			set
			{ 
				_Remark=value;
				SetFieldChanged(CNRemark);
		    }
		}
		[EntityAttribute(ColumnName="AddTime" , IsNotNull=true )]
		public DateTime AddTime
		{
			get{ return _AddTime;}
			set
			{ 
				_AddTime=value;
				SetFieldChanged(CNAddTime);
		    }
		}
		[EntityAttribute(ColumnName="AddUserId")]
		public string AddUserId
		{
			get{ return _AddUserId;}
			set
			{ 
				_AddUserId=value;
				SetFieldChanged(CNAddUserId);
		    }
		}
		[EntityAttribute(ColumnName="AddHost")]
		public string AddHost
		{
			get{ return _AddHost;}
			set
			{ 
				_AddHost=value;
				SetFieldChanged(CNAddHost);
		    }
		}
		[EntityAttribute(ColumnName="LastTime")]
		public DateTime? LastTime
		{
			get{ return _LastTime;}
			set
			{ 
				_LastTime=value;
				SetFieldChanged(CNLastTime);
		    }
		}
		[EntityAttribute(ColumnName="LastHost")]
		public string LastHost
		{
			get{ return _LastHost;}
			set
			{ 
				_LastHost=value;
				SetFieldChanged(CNLastHost);
		    }
		}
		[EntityAttribute(ColumnName="LastUserId")]
		public string LastUserId
		{
			get{ return _LastUserId;}
			set
			{ 
				_LastUserId=value;
				SetFieldChanged(CNLastUserId);
		    }
		}
    }
}
