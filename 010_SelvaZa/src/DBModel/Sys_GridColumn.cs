/*
 * Entity carrying one row of grid column settings: each public property maps through
 * EntityAttribute to the database column named in its attribute, stores its value in a private
 * backing field, and on every assignment passes the matching CN constant to SetFieldChanged
 * inherited from EntityBase. Id is the only property flagged as primary key. Alignment, DataType,
 * AutoSizeMode, FormatStr, Remark and every audit property except AddTime lack IsNotNull, while
 * the rest are declared required. No property depends on another, so setters may be called in any
 * order.
 */
using System;

namespace SelvaZa.DBModel
{public class Sys_GridColumn : SelvaZa.DbCore.Entitys.EntityBase {	
/// <summary>
        /// 编号
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="Id",IsPrimaryKey =true,IsNotNull =true)]
        public string Id {
            get { return _Id; }
            // The setter stores first and then reports CNId; it does not compare with the old
            // value, so assigning an unchanged Id still calls SetFieldChanged.
            set { _Id = value; SetFieldChanged(CNId);}
        }
    	/// <summary>
    	/// Backing fields are written only by their setters here; code in this class that assigned
    	/// a field such as _Id directly would bypass SetFieldChanged.
    	/// </summary>
    	private string _Id;
        /// <summary>
        /// 窗体名称
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="FormName",IsNotNull =true)]
        public string FormName {
            get { return _FormName; }
            // FormName and DgvName are plain strings; IsNotNull is only declared in the attribute,
            // and the setters accept null or empty text without any check.
            set { _FormName = value; SetFieldChanged(CNFormName);}
        }
    	private string _FormName;
        /// <summary>
        /// 控件名称
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="DgvName",IsNotNull =true)]
        public string DgvName {
            get { return _DgvName; }
            set { _DgvName = value; SetFieldChanged(CNDgvName);}
        }
    	private string _DgvName;
        /// <summary>
        /// 序号
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnIndex",IsNotNull =true)]
        public int ColumnIndex {
            get { return _ColumnIndex; }
            // ColumnIndex is an int, so a row whose index is never assigned holds 0 and no
            // SetFieldChanged call is made for it.
            set { _ColumnIndex = value; SetFieldChanged(CNColumnIndex);}
        }
    	private int _ColumnIndex;
        /// <summary>
        /// 列明
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnName",IsNotNull =true)]
        public string ColumnName {
            get { return _ColumnName; }
            // ColumnName and ColumnTitle are separate required strings; nothing here ties one to
            // the other or checks the contents of ColumnName.
            set { _ColumnName = value; SetFieldChanged(CNColumnName);}
        }
    	private string _ColumnName;
        /// <summary>
        /// 显示标题
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnTitle",IsNotNull =true)]
        public string ColumnTitle {
            get { return _ColumnTitle; }
            set { _ColumnTitle = value; SetFieldChanged(CNColumnTitle);}
        }
    	private string _ColumnTitle;
        /// <summary>
        /// 控件类型
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnType",IsNotNull =true)]
        public string ColumnType {
            get { return _ColumnType; }
            set { _ColumnType = value; SetFieldChanged(CNColumnType);}
        }
    	private string _ColumnType;
        /// <summary>
        /// 宽度
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnWidth",IsNotNull =true)]
        public int ColumnWidth {
            get { return _ColumnWidth; }
            // No range check is done: a zero or negative width is stored and reported like any
            // other value.
            set { _ColumnWidth = value; SetFieldChanged(CNColumnWidth);}
        }
    	private int _ColumnWidth;
        /// <summary>
        /// 文本对齐
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="Alignment")]
        public string Alignment {
            get { return _Alignment; }
            // Alignment is kept as free text rather than an enum; the value is neither parsed nor
            // validated here, and the attribute allows null.
            set { _Alignment = value; SetFieldChanged(CNAlignment);}
        }
    	private string _Alignment;
        /// <summary>
        /// 是否允许编辑
        /// IsReadOnly=True 用户不允许编辑数据
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsReadOnly",IsNotNull =true)]
        public bool IsReadOnly {
            get { return _IsReadOnly; }
            // Like the other bool flags, IsReadOnly is false until assigned, and that stored false
            // looks the same as an explicit false.
            set { _IsReadOnly = value; SetFieldChanged(CNIsReadOnly);}
        }
    	private bool _IsReadOnly;
        /// <summary>
        /// 是否显示
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsVisible",IsNotNull =true)]
        public bool IsVisible {
            get { return _IsVisible; }
            set { _IsVisible = value; SetFieldChanged(CNIsVisible);}
        }
    	private bool _IsVisible;
        /// <summary>
        /// 可作为查询条件
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsAdSearch",IsNotNull =true)]
        public bool IsAdSearch {
            get { return _IsAdSearch; }
            set { _IsAdSearch = value; SetFieldChanged(CNIsAdSearch);}
        }
    	private bool _IsAdSearch;
        /// <summary>
        /// 数据类型
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="DataType")]
        public string DataType {
            get { return _DataType; }
            set { _DataType = value; SetFieldChanged(CNDataType);}
        }
    	private string _DataType;
        /// <summary>
        /// AutoSizeMode 标识列的自动调整大小的方式
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AutoSizeMode")]
        public string AutoSizeMode {
            get { return _AutoSizeMode; }
            // AutoSizeMode, like DataType and FormatStr, is stored as text; this class does not
            // interpret its contents.
            set { _AutoSizeMode = value; SetFieldChanged(CNAutoSizeMode);}
        }
    	private string _AutoSizeMode;
        /// <summary>
        /// 列格式化格式
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="FormatStr")]
        public string FormatStr {
            get { return _FormatStr; }
            set { _FormatStr = value; SetFieldChanged(CNFormatStr);}
        }
    	private string _FormatStr;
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
        /// 添加时间
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AddTime",IsNotNull =true)]
        public DateTime AddTime {
            get { return _AddTime; }
            // AddTime is a non-nullable DateTime marked IsNotNull; nothing here fills it in, so an
            // unassigned row carries default(DateTime) rather than the current time.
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
            // LastTime is nullable and starts as null; assigning null still goes through
            // SetFieldChanged with CNLastTime like any other value.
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
        /// Each CN constant repeats both the property name and its attribute ColumnName, so
        /// renaming a column means changing the attribute and the constant together. Being const,
        /// the strings are copied into callers at compile time, so callers must be rebuilt after a
        /// change.
        /// </summary>
        public const string CNId="Id";
        public const string CNFormName="FormName";
        public const string CNDgvName="DgvName";
        public const string CNColumnIndex="ColumnIndex";
        public const string CNColumnName="ColumnName";
        public const string CNColumnTitle="ColumnTitle";
        public const string CNColumnType="ColumnType";
        public const string CNColumnWidth="ColumnWidth";
        public const string CNAlignment="Alignment";
        public const string CNIsReadOnly="IsReadOnly";
        public const string CNIsVisible="IsVisible";
        public const string CNIsAdSearch="IsAdSearch";
        public const string CNDataType="DataType";
        public const string CNAutoSizeMode="AutoSizeMode";
        public const string CNFormatStr="FormatStr";
        public const string CNRemark="Remark";
        public const string CNAddTime="AddTime";
        public const string CNAddUserId="AddUserId";
        public const string CNAddHost="AddHost";
        public const string CNLastTime="LastTime";
        public const string CNLastHost="LastHost";
        public const string CNLastUserId="LastUserId";
}}
