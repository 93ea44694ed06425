/*
 * Maps a Sys_Role_Menu row and declares Utils.ITreeModel like Sys_Menu. The row holds RoleId and
 * MenuId columns together with its own copies of menu columns (MenuCaption, MenuName, IsMenu,
 * IsModalForm, OrderNo) and a set of toolbar columns. Twenty-two columns use the field, constant
 * and attributed-property pattern, and each setter stores the value and then calls SetFieldChanged
 * with the column-name constant. PCaption, Caption and RoleName are marked IsNotField. Caption is
 * read-only over MenuCaption, and the other two are auto-properties whose setters report nothing
 * through SetFieldChanged.
 */
using System;
using SelvaZa.DbCore.Entitys;

namespace SelvaZa.DBModel
{
    public partial class Sys_Role_Menu : EntityBase,Utils.ITreeModel
    {
		private string _Id;
		private string _PId;
		private string _RoleId;
		private string _MenuId;
		/// <summary>
		/// Unlike in Sys_Menu, MenuCaption here has no IsNotNull flag, so it may be null, and
		/// Caption then returns null as well.
		/// </summary>
		private string _MenuCaption;
		private string _MenuName;
		private bool _IsMenuSplit;
		/// <summary>
		/// ControlRights is kept as one string exactly as assigned; nothing in this class splits,
		/// parses or checks it.
		/// </summary>
		private string _ControlRights;
		private int _OrderNo;
		private bool _IsMenu;
		private bool _IsModalForm;
		/// <summary>
		/// ToolBarVisible, ToolBarOrderNo and ToolBarSplit, like IsMenuSplit, are non-nullable and
		/// flagged IsNotNull, so a new entity starts with false or 0 until they are set.
		/// ToolBarCaption and ToolBarIcon are unflagged strings and may stay null.
		/// </summary>
		private bool _ToolBarVisible;
		private string _ToolBarCaption;
		private string _ToolBarIcon;
		private int _ToolBarOrderNo;
		private bool _ToolBarSplit;
		/// <summary>
		/// AddTime is non-nullable and flagged IsNotNull, while LastTime is DateTime? without the
		/// flag. An unset AddTime holds DateTime.MinValue.
		/// </summary>
		private DateTime _AddTime;
		private string _AddUserId;
		private string _AddHost;
		private DateTime? _LastTime;
		private string _LastHost;
		private string _LastUserId;
		public const string CNId = "Id";
		public const string CNPId = "PId";
		public const string CNRoleId = "RoleId";
		public const string CNMenuId = "MenuId";
		public const string CNMenuCaption = "MenuCaption";
		public const string CNMenuName = "MenuName";
		public const string CNIsMenuSplit = "IsMenuSplit";
		public const string CNControlRights = "ControlRights";
		public const string CNOrderNo = "OrderNo";
		public const string CNIsMenu = "IsMenu";
		public const string CNIsModalForm = "IsModalForm";
		public const string CNToolBarVisible = "ToolBarVisible";
		public const string CNToolBarCaption = "ToolBarCaption";
		public const string CNToolBarIcon = "ToolBarIcon";
		public const string CNToolBarOrderNo = "ToolBarOrderNo";
		public const string CNToolBarSplit = "ToolBarSplit";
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
		/// RoleId is flagged IsNotNull while PId and MenuId are not, so the mapping requires a
		/// RoleId but allows a null MenuId or PId.
		/// </summary>
		[EntityAttribute(ColumnName="RoleId" , IsNotNull=true )]
		public string RoleId
		{
			get{ return _RoleId;}
			set
			{ 
				_RoleId=value;
				SetFieldChanged(CNRoleId);
		    }
		}
		[EntityAttribute(ColumnName="MenuId")]
		public string MenuId
		{
			get{ return _MenuId;}
			set
			{ 
				_MenuId=value;
				SetFieldChanged(CNMenuId);
		    }
		}
		[EntityAttribute(ColumnName="MenuCaption")]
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
		[EntityAttribute(ColumnName="IsMenuSplit" , IsNotNull=true )]
		public bool IsMenuSplit
		{
			get{ return _IsMenuSplit;}
			set
			{ 
				_IsMenuSplit=value;
				SetFieldChanged(CNIsMenuSplit);
		    }
		}
		[EntityAttribute(ColumnName="ControlRights")]
		public string ControlRights
		{
			get{ return _ControlRights;}
			set
			{ 
				_ControlRights=value;
				SetFieldChanged(CNControlRights);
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
		[EntityAttribute(ColumnName="ToolBarVisible" , IsNotNull=true )]
		public bool ToolBarVisible
		{
			get{ return _ToolBarVisible;}
			set
			{ 
				_ToolBarVisible=value;
				SetFieldChanged(CNToolBarVisible);
		    }
		}
		[EntityAttribute(ColumnName="ToolBarCaption")]
		public string ToolBarCaption
		{
			get{ return _ToolBarCaption;}
			set
			{ 
				_ToolBarCaption=value;
				SetFieldChanged(CNToolBarCaption);
		    }
		}
		[EntityAttribute(ColumnName="ToolBarIcon")]
		public string ToolBarIcon
		{
			get{ return _ToolBarIcon;}
			set
			{ 
				_ToolBarIcon=value;
				SetFieldChanged(CNToolBarIcon);
		    }
		}
		[EntityAttribute(ColumnName="ToolBarOrderNo" , IsNotNull=true )]
		public int ToolBarOrderNo
		{
			get{ return _ToolBarOrderNo;}
			set
			{ 
				_ToolBarOrderNo=value;
				SetFieldChanged(CNToolBarOrderNo);
		    }
		}
		[EntityAttribute(ColumnName="ToolBarSplit" , IsNotNull=true )]
		public bool ToolBarSplit
		{
			get{ return _ToolBarSplit;}
			set
			{ 
				_ToolBarSplit=value;
				SetFieldChanged(CNToolBarSplit);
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
        [EntityAttribute(IsNotField = true)]
        public string PCaption
        {
            // PCaption has no backing field and skips SetFieldChanged, so values assigned here are
            // never reported as changes.
            get;
            set;
        }

        /// <summary>
        /// 菜单标题
        /// </summary>
        [EntityAttribute(IsNotField = true)]
        public string Caption
        {
            // This is a read-only alias that returns the current MenuCaption on every call, so it
            // follows any later change to MenuCaption.
            get { return MenuCaption; }
        }

        /// <summary>
        /// RoleName is marked IsNotField and has a plain auto-property setter. Assigning it makes
        /// no SetFieldChanged call, and it has no column name or constant in this class.
        /// </summary>
        [EntityAttribute(IsNotField = true)]
        public string RoleName { get; set; }
    }
}
