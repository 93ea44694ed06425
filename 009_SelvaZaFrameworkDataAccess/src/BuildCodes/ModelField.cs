/*
 * Holds the metadata of one table column for code generation: its table, name, order, key and
 * identity flags, database and C# type names, sizes, nullability, default and remarks. The value
 * of each CNameBy constant is the name of one of the properties below; Remark is the only property
 * without such a constant. The class does no validation or derivation, and every property reads
 * and writes its backing field as is.
 */
using System.Web;

namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// 表示表字段的类
    /// </summary>
    public class ModelField
    {
        /// <summary>
        /// 字符串为 Id 的字段名称
        /// </summary>
        public static readonly string CNameById = "Id";

        /// <summary>
        /// 字符串为 TableName 的字段名称
        /// </summary>
        public static readonly string CNameByTableName = "TableName";

        /// <summary>
        /// 字符串为 ColumnName 的字段名称
        /// </summary>
        public static readonly string CNameByColumnName = "ColumnName";

        /// <summary>
        /// 字符串为 ColumnOrder 的字段名称
        /// </summary>
        public static readonly string CNameByColumnOrder = "ColumnOrder";

        /// <summary>
        /// 字符串为 IsIdentity 的字段名称
        /// </summary>
        public static readonly string CNameByIsIdentity = "IsIdentity";

        /// <summary>
        /// 字符串为 IsPK 的字段名称
        /// </summary>
        public static readonly string CNameByIsPK = "IsPK";

        /// <summary>
        /// 字符串为 ColumnDataType 的字段名称
        /// </summary>
        public static readonly string CNameByColumnDataType = "ColumnDataType";

        /// <summary>
        /// 字符串为 ColumnDataTypeByCSharp 的字段名称
        /// </summary>
        public static readonly string CNameByColumnDataTypeByCSharp = "ColumnDataTypeByCSharp";

        /// <summary>
        /// 字符串为 ColumnByteSize 的字段名称
        /// </summary>
        public static readonly string CNameByColumnByteSize = "ColumnByteSize";

        /// <summary>
        /// 字符串为 ColumnLength 的字段名称
        /// </summary>
        public static readonly string CNameByColumnLength = "ColumnLength";

        /// <summary>
        /// 字符串为 Scale 的字段名称
        /// </summary>
        public static readonly string CNameByScale = "Scale";

        /// <summary>
        /// 字符串为 IsNullAble 的字段名称
        /// </summary>
        public static readonly string CNameByIsNullAble = "IsNullAble";

        /// <summary>
        /// 字符串为 DefaultValue 的字段名称
        /// </summary>
        public static readonly string CNameByDefaultValue = "DefaultValue";

        /// <summary>
        /// 字符串为 ColumnRemark 的字段名称
        /// </summary>
        public static readonly string CNameByColumnRemark = "ColumnRemark";

        /// <summary>
        /// 字符串为 IsUse 的字段名称
        /// </summary>
        public static readonly string CNameByIsUse = "IsUse";

        /// <summary>
        /// Until they are set, the backing fields hold the C# defaults: 0 for numbers, false for
        /// flags and null for strings.
        /// </summary>
        int _Id;
        string _TableName;
        string _ColumnName;
        string _ColumnRemark;
        int _ColumnOrder;
        bool _IsIdentity;
        bool _IsPK;
        /// <summary>
        /// ColumnDataType starts as an empty string instead of null, so reading it before it is set
        /// gives "".
        /// </summary>
        string _ColumnDataType = string.Empty;
        /// <summary>
        /// Nothing here fills ColumnDataTypeByCSharp from ColumnDataType; whoever builds the object
        /// must set both.
        /// </summary>
        string _ColumnDataTypeByCSharp;
        int _ColumnByteSize;
        int _ColumnLength;
        /// <summary>
        /// Scale, ColumnLength and ColumnByteSize are plain integers with no range check; 0 is both
        /// the default and an accepted value.
        /// </summary>
        int _Scale;
        bool _IsNullAble;
        string _DefaultValue;
        /// <summary>
        /// IsUse starts false here, whereas ModelTable.IsUse starts true, so a new field counts as
        /// not in use until it is set.
        /// </summary>
        bool _IsUse;
        /// <summary>
        /// Remark is separate from ColumnRemark; setting one leaves the other unchanged.
        /// </summary>
        string _Remark;

        /// <summary>
        /// The properties are simple get/set pairs, with no change notification and no null check.
        /// </summary>
        public int Id { get { return _Id; } set { _Id = value; } }
        public string TableName { get { return _TableName; } set { _TableName = value; } }
        public string ColumnName { get { return _ColumnName; } set { _ColumnName = value; } }
        public string ColumnRemark { get { return _ColumnRemark; } set { _ColumnRemark = value; } }
        public int ColumnOrder { get { return _ColumnOrder; } set { _ColumnOrder = value; } }
        public bool IsIdentity { get { return _IsIdentity; } set { _IsIdentity = value; } }
        public bool IsPK { get { return _IsPK; } set { _IsPK = value; } }
        public string ColumnDataType { get { return _ColumnDataType; } set { _ColumnDataType = value; } }
        public string ColumnDataTypeByCSharp { get { return _ColumnDataTypeByCSharp; } set { _ColumnDataTypeByCSharp = value; } }
        public int ColumnByteSize { get { return _ColumnByteSize; } set { _ColumnByteSize = value; } }
        public int ColumnLength { get { return _ColumnLength; } set { _ColumnLength = value; } }
        public int Scale { get { return _Scale; } set { _Scale = value; } }
        public bool IsNullAble { get { return _IsNullAble; } set { _IsNullAble = value; } }
        public string DefaultValue { get { return _DefaultValue; } set { _DefaultValue = value; } }
        public bool IsUse { get { return _IsUse; } set { _IsUse = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
    }
}
