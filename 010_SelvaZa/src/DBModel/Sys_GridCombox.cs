/*
 * Entity holding one settings row keyed by the string Id, with required FormName, TextBoxName and
 * ReturnTextField strings, two byte-sized limits, four required bool flags, optional text settings
 * and audit properties. Each public property maps through EntityAttribute to its column, keeps its
 * value in a private backing field, and on each assignment passes the matching CN constant to
 * SetFieldChanged inherited from EntityBase. Id is the only primary key property. Setters are
 * independent of one another and may run in any order.
 */
using System;

namespace SelvaZa.DBModel
{public class Sys_GridCombox : SelvaZa.DbCore.Entitys.EntityBase {	
/// <summary>
        /// 编号
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="Id",IsPrimaryKey =true,IsNotNull =true)]
        public string Id {
            get { return _Id; }
            // Setting Id reports CNId to SetFieldChanged even when the new value equals the old
            // one, since no comparison is made.
            set { _Id = value; SetFieldChanged(CNId);}
        }
    	private string _Id;
        /// <summary>
        /// 窗口名称
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="FormName",IsNotNull =true)]
        public string FormName {
            get { return _FormName; }
            set { _FormName = value; SetFieldChanged(CNFormName);}
        }
    	private string _FormName;
        /// <summary>
        /// 输入框名
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="TextBoxName",IsNotNull =true)]
        public string TextBoxName {
            get { return _TextBoxName; }
            // TextBoxName is required by the attribute only; the setter accepts null or empty
            // strings without checks.
            set { _TextBoxName = value; SetFieldChanged(CNTextBoxName);}
        }
    	private string _TextBoxName;
        /// <summary>
        /// 最大显示行数
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="MaxRowCount",IsNotNull =true)]
        public byte MaxRowCount {
            get { return _MaxRowCount; }
            // MaxRowCount is a byte, so values run 0 to 255; an int must be cast to assign it, and
            // an unchecked cast of 300 stores 44. Zero is accepted here as well.
            set { _MaxRowCount = value; SetFieldChanged(CNMaxRowCount);}
        }
    	private byte _MaxRowCount;
        /// <summary>
        /// 带回值
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="RetrunTagField")]
        public string RetrunTagField {
            get { return _RetrunTagField; }
            // RetrunTagField lacks IsNotNull while ReturnTextField has it, so per the attributes a
            // row may leave the first empty but not the second.
            set { _RetrunTagField = value; SetFieldChanged(CNRetrunTagField);}
        }
    	private string _RetrunTagField;
        /// <summary>
        /// 带回显示
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ReturnTextField",IsNotNull =true)]
        public string ReturnTextField {
            get { return _ReturnTextField; }
            set { _ReturnTextField = value; SetFieldChanged(CNReturnTextField);}
        }
    	private string _ReturnTextField;
        /// <summary>
        /// 自动调整列宽
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AutoSizeColumnsMode")]
        public string AutoSizeColumnsMode {
            get { return _AutoSizeColumnsMode; }
            // AutoSizeColumnsMode is free text; this class neither parses it nor restricts it to
            // any set of values.
            set { _AutoSizeColumnsMode = value; SetFieldChanged(CNAutoSizeColumnsMode);}
        }
    	private string _AutoSizeColumnsMode;
        /// <summary>
        /// 任意按键弹出
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsAnyKeyShow",IsNotNull =true)]
        public bool IsAnyKeyShow {
            get { return _IsAnyKeyShow; }
            // IsAnyKeyShow and the other bool flags hold false until assigned; an unassigned flag
            // and an explicit false read the same, but only the explicit one went through
            // SetFieldChanged.
            set { _IsAnyKeyShow = value; SetFieldChanged(CNIsAnyKeyShow);}
        }
    	private bool _IsAnyKeyShow;
        /// <summary>
        /// 自动选择
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsAutoSelected",IsNotNull =true)]
        public bool IsAutoSelected {
            get { return _IsAutoSelected; }
            set { _IsAutoSelected = value; SetFieldChanged(CNIsAutoSelected);}
        }
    	private bool _IsAutoSelected;
        /// <summary>
        /// 最少输入的关键词
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="KeyPressMinlength",IsNotNull =true)]
        public byte KeyPressMinlength {
            get { return _KeyPressMinlength; }
            // KeyPressMinlength shares the byte range of MaxRowCount, 0 to 255; no check links the
            // two values or rejects 0.
            set { _KeyPressMinlength = value; SetFieldChanged(CNKeyPressMinlength);}
        }
    	private byte _KeyPressMinlength;
        /// <summary>
        /// 发送回车
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsSendTabKey",IsNotNull =true)]
        public bool IsSendTabKey {
            get { return _IsSendTabKey; }
            set { _IsSendTabKey = value; SetFieldChanged(CNIsSendTabKey);}
        }
    	private bool _IsSendTabKey;
        /// <summary>
        /// 备注
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="Remark")]
        public string Remark {
            get { return _Remark; }
            set { _Remark = value; SetFieldChanged(CNRemark);}
        }
    	private string _Remark;
        /// <summary>
        /// 是否使用
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsUse",IsNotNull =true)]
        public bool IsUse {
            get { return _IsUse; }
            // IsUse is a required bool like the other flags; the class attaches no behaviour to it
            // beyond storing and reporting the value.
            set { _IsUse = value; SetFieldChanged(CNIsUse);}
        }
    	private bool _IsUse;
        /// <summary>
        /// 添加时间
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AddTime",IsNotNull =true)]
        public DateTime AddTime {
            get { return _AddTime; }
            // AddTime is not nullable, so a row whose AddTime was never set carries
            // default(DateTime); nothing here stamps the current time.
            set { _AddTime = value; SetFieldChanged(CNAddTime);}
        }
    	private DateTime _AddTime;
        /// <summary>
        /// 添加用户
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AddUserId")]
        public string AddUserId {
            get { return _AddUserId; }
            set { _AddUserId = value; SetFieldChanged(CNAddUserId);}
        }
    	private string _AddUserId;
        /// <summary>
        /// 添加机器
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AddHost")]
        public string AddHost {
            get { return _AddHost; }
            set { _AddHost = value; SetFieldChanged(CNAddHost);}
        }
    	private string _AddHost;
        /// <summary>
        /// 上次更新时间
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="LastTime")]
        public DateTime? LastTime {
            get { return _LastTime; }
            // LastTime starts as null; assigning null still calls SetFieldChanged with CNLastTime.
            set { _LastTime = value; SetFieldChanged(CNLastTime);}
        }
    	private DateTime? _LastTime;
        /// <summary>
        /// 上次更新机器
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="LastHost")]
        public string LastHost {
            get { return _LastHost; }
            set { _LastHost = value; SetFieldChanged(CNLastHost);}
        }
    	private string _LastHost;
        /// <summary>
        /// 上次更新用户
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="LastUserId")]
        public string LastUserId {
            get { return _LastUserId; }
            set { _LastUserId = value; SetFieldChanged(CNLastUserId);}
        }
    	private string _LastUserId;
        /// <summary>
        /// Each CN constant matches its property name and attribute ColumnName exactly; as const
        /// values they are compiled into callers, which need rebuilding when one changes.
        /// </summary>
        public const string CNId="Id";
        public const string CNFormName="FormName";
        public const string CNTextBoxName="TextBoxName";
        public const string CNMaxRowCount="MaxRowCount";
        public const string CNRetrunTagField="RetrunTagField";
        public const string CNReturnTextField="ReturnTextField";
        public const string CNAutoSizeColumnsMode="AutoSizeColumnsMode";
        public const string CNIsAnyKeyShow="IsAnyKeyShow";
        public const string CNIsAutoSelected="IsAutoSelected";
        public const string CNKeyPressMinlength="KeyPressMinlength";
        public const string CNIsSendTabKey="IsSendTabKey";
        public const string CNRemark="Remark";
        public const string CNIsUse="IsUse";
        public const string CNAddTime="AddTime";
        public const string CNAddUserId="AddUserId";
        public const string CNAddHost="AddHost";
        public const string CNLastTime="LastTime";
        public const string CNLastHost="LastHost";
        public const string CNLastUserId="LastUserId";
}}
