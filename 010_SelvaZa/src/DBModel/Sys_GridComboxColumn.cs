/*
 * Entity holding one column definition whose MainId carries the string key of another row;
 * ColumnIndex, ColumnCaption, FiledName, ColumnType, IsVisible and ColumnWidth are declared
 * required, while FormatStr, Alignment, AutoSizeMode and the audit properties other than AddTime
 * may be null. Each public property maps through EntityAttribute to its column, keeps its value in
 * a private backing field, and on every assignment passes the matching CN constant to
 * SetFieldChanged from EntityBase. Setters are independent and may be called in any order.
 */
using System;

namespace SelvaZa.DBModel
{public class Sys_GridCombox_Column : SelvaZa.DbCore.Entitys.EntityBase {	
/// <summary>
        /// 编号
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="Id",IsPrimaryKey =true,IsNotNull =true)]
        public string Id {
            get { return _Id; }
            // The setter reports CNId on every assignment, with no check against the previous
            // value.
            set { _Id = value; SetFieldChanged(CNId);}
        }
    	private string _Id;
        /// <summary>
        /// Sys_GridCombox表的主键
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="MainId",IsNotNull =true)]
        public string MainId {
            get { return _MainId; }
            // MainId has the same string type as Sys_GridCombox.Id; nothing in either class checks
            // that a row with that key exists, so any value is stored as given.
            set { _MainId = value; SetFieldChanged(CNMainId);}
        }
    	private string _MainId;
        /// <summary>
        /// 列序号
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnIndex",IsNotNull =true)]
        public int ColumnIndex {
            get { return _ColumnIndex; }
            // ColumnIndex is an int that defaults to 0; duplicate or negative indexes under one
            // MainId are not detected here.
            set { _ColumnIndex = value; SetFieldChanged(CNColumnIndex);}
        }
    	private int _ColumnIndex;
        /// <summary>
        /// 列名
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnCaption",IsNotNull =true)]
        public string ColumnCaption {
            get { return _ColumnCaption; }
            set { _ColumnCaption = value; SetFieldChanged(CNColumnCaption);}
        }
    	private string _ColumnCaption;
        /// <summary>
        /// 字段名
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="FiledName",IsNotNull =true)]
        public string FiledName {
            // ColumnCaption and FiledName are separate required strings; the setter accepts null
            // or empty text, since IsNotNull is only declared in the attribute.
            get { return _FiledName; }
            set { _FiledName = value; SetFieldChanged(CNFiledName);}
        }
    	private string _FiledName;
        /// <summary>
        /// 是否显示
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="IsVisible",IsNotNull =true)]
        public bool IsVisible {
            get { return _IsVisible; }
            // IsVisible is false until assigned, so a column whose flag is never set stays false
            // without a SetFieldChanged call.
            set { _IsVisible = value; SetFieldChanged(CNIsVisible);}
        }
    	private bool _IsVisible;
        /// <summary>
        /// 显示宽度
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnWidth",IsNotNull =true)]
        public int ColumnWidth {
            get { return _ColumnWidth; }
            // Width is stored as any int; zero or negative values are not rejected.
            set { _ColumnWidth = value; SetFieldChanged(CNColumnWidth);}
        }
    	private int _ColumnWidth;
        /// <summary>
        /// 格式化字符串
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="FormatStr")]
        public string FormatStr {
            get { return _FormatStr; }
            // FormatStr, Alignment and AutoSizeMode are optional free text that this class stores
            // without parsing.
            set { _FormatStr = value; SetFieldChanged(CNFormatStr);}
        }
    	private string _FormatStr;
        /// <summary>
        /// 对齐模式
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="Alignment")]
        public string Alignment {
            get { return _Alignment; }
            set { _Alignment = value; SetFieldChanged(CNAlignment);}
        }
    	private string _Alignment;
        /// <summary>
        /// 自动调整大小
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AutoSizeMode")]
        public string AutoSizeMode {
            get { return _AutoSizeMode; }
            set { _AutoSizeMode = value; SetFieldChanged(CNAutoSizeMode);}
        }
    	private string _AutoSizeMode;
        /// <summary>
        /// 列类型
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="ColumnType",IsNotNull =true)]
        public string ColumnType {
            get { return _ColumnType; }
            // ColumnType is required by the attribute but, like the other strings, is not checked
            // against a set of allowed values here.
            set { _ColumnType = value; SetFieldChanged(CNColumnType);}
        }
    	private string _ColumnType;
        /// <summary>
        /// 添加时间
        /// </summary>
        [DbCore.Entitys.EntityAttribute(ColumnName ="AddTime",IsNotNull =true)]
        public DateTime AddTime {
            get { return _AddTime; }
            // AddTime is a non-nullable DateTime; if never assigned it holds default(DateTime),
            // because nothing here sets the current time.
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
            // LastTime is null until assigned, and assigning null still reports CNLastTime.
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
        /// Each CN constant repeats its property name and attribute ColumnName; being const, the
        /// strings are compiled into callers, so renaming a column means changing attribute and
        /// constant together and rebuilding callers.
        /// </summary>
        public const string CNId="Id";
        public const string CNMainId="MainId";
        public const string CNColumnIndex="ColumnIndex";
        public const string CNColumnCaption="ColumnCaption";
        public const string CNFiledName="FiledName";
        public const string CNIsVisible="IsVisible";
        public const string CNColumnWidth="ColumnWidth";
        public const string CNFormatStr="FormatStr";
        public const string CNAlignment="Alignment";
        public const string CNAutoSizeMode="AutoSizeMode";
        public const string CNColumnType="ColumnType";
        public const string CNAddTime="AddTime";
        public const string CNAddUserId="AddUserId";
        public const string CNAddHost="AddHost";
        public const string CNLastTime="LastTime";
        public const string CNLastHost="LastHost";
        public const string CNLastUserId="LastUserId";
}}
