/*
 * Maps a Sys_Menu row and also declares Utils.ITreeModel, carrying a PId column next to its own
 * Id. Fifteen columns follow the field, constant and attributed-property pattern, and each setter
 * stores the value and then calls SetFieldChanged with the column-name constant. Two extra
 * properties, PCaption and Caption, are marked IsNotField rather than given a ColumnName. PCaption
 * is an auto-property whose setter makes no SetFieldChanged call, and Caption is read-only and
 * returns MenuCaption.
 */
using System;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DBModel
{
    public partial class Sys_Menu : EntityBase,Utils.ITreeModel
    {
		private string _Id;
		private string _PId;
		private string _MenuCaption;
		private string _MenuName;
		private bool _IsModalForm;
		/// <summary>
		/// MenuLevel and LastTime are nullable, and their columns carry no IsNotNull flag. The
		/// other value-type columns (IsModalForm, IsMenu, OrderNo, AddTime) are non-nullable and
		/// flagged IsNotNull.
		/// </summary>
		private int? _MenuLevel;
		private bool _IsMenu;
		private int _OrderNo;
		private string _Remark;
		/// <summary>
		/// AddTime is required but non-nullable, so if it is never set it holds DateTime.MinValue
		/// instead of null.
		/// </summary>
		private DateTime _AddTime;
		private string _AddUserId;
		private string _AddHost;
		private DateTime? _LastTime;
		private string _LastHost;
		private string _LastUserId;
		public const string CNId = "Id";
		public const string CNPId = "PId";
		public const string CNMenuCaption = "MenuCaption";
		public const string CNMenuName = "MenuName";
		public const string CNIsModalForm = "IsModalForm";
		public const string CNMenuLevel = "MenuLevel";
		public const string CNIsMenu = "IsMenu";
		public const string CNOrderNo = "OrderNo";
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
		/// <summary>
		/// PId carries no IsNotNull flag, so the mapping allows it to be null, unlike Id.
		/// </summary>
		[EntityAttribute(ColumnName="PId")]
		public string PId
		{
			get{ return _PId;}
			set
			{ 
				_PId=value;
				SetFieldChanged(CNPId);
		    }
		}
		/// <summary>
		/// MenuCaption is flagged IsNotNull here, and Caption below reads it directly.
		/// </summary>
		[EntityAttribute(ColumnName="MenuCaption" , IsNotNull=true )]
		public string MenuCaption
		{
			get{ return _MenuCaption;}
			set
			{ 
				_MenuCaption=value;
				SetFieldChanged(CNMenuCaption);
		    }
		}
		[EntityAttribute(ColumnName="MenuName")]
		public string MenuName
		{
			get{ return _MenuName;}
			set
			{ 
				_MenuName=value;
				SetFieldChanged(CNMenuName);
		    }
		}
		[EntityAttribute(ColumnName="IsModalForm" , IsNotNull=true )]
		public bool IsModalForm
		{
			get{ return _IsModalForm;}
			set
			{ 
				_IsModalForm=value;
				SetFieldChanged(CNIsModalForm);
		    }
		}
		[EntityAttribute(ColumnName="MenuLevel")]
		public int? MenuLevel
		{
			get{ return _MenuLevel;}
			set
			{ 
				_MenuLevel=value;
				SetFieldChanged(CNMenuLevel);
		    }
		}
		[EntityAttribute(ColumnName="IsMenu" , IsNotNull=true )]
		public bool IsMenu
		{
			get{ return _IsMenu;}
			set
			{ 
				_IsMenu=value;
				SetFieldChanged(CNIsMenu);
		    }
		}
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
		/// <summary>
        /// 上级菜单名字
        /// </summary>
        [EntityAttribute(IsNotField=true)]
        public string PCaption
        {
            // With no backing field and no SetFieldChanged call, assigning PCaption is never
            // reported as a changed field.
            get;
            set;
        }

        /// <summary>
        /// 菜单标题
        /// </summary>
        [EntityAttribute(IsNotField=true)]
        public string Caption {
            // Caption has no setter and no field of its own; it returns whatever MenuCaption holds
            // at the moment of the call. Setting MenuCaption therefore changes Caption too, while
            // only MenuCaption is reported through SetFieldChanged.
            get { return MenuCaption; }
        }
    }
}
