/*
 * Describes one table or view for code generation. TableType holds the kind as text, and
 * TableTypeEnum parses that text on each read.
 */
using System;
using System.Web;

namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// 表示表或试图的类
    /// </summary>
    public class ModelTable
    {
        private int _Id;
        private string _TableName;
        private string _TableRemark;
        private string _TableType;
        private string _Remark;

        public int Id { get { return _Id; } set { _Id = value; } }
        public string TableName { get { return _TableName; } set { _TableName = value; } }
        public string TableRemark { get { return _TableRemark; } set { _TableRemark = value; } }
        public string TableType { get { return _TableType; } set { _TableType = value; } }
        public TableTypeEnum TableTypeEnum
        {
            get
            {
                // The text is parsed anew on every get, so the result follows later changes to
                // TableType; a null TableType throws NullReferenceException in StringToEnum.
                TableTypeEnum tempSelectType = StringToEnum<TableTypeEnum>(this._TableType);
                return tempSelectType;
            }
        }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
        private bool _IsUse = true;//表示是否启用该表
        public bool IsUse { get { return _IsUse; } set { _IsUse = value; } }

        /// <summary>
        /// Looks for the enum name that equals enumStr, ignoring case, and parses it. With no match
        /// it falls back to the first name from Enum.GetNames, which for TableTypeEnum is None. So
        /// "view" gives View, and "xyz" gives None.
        /// </summary>
        public static T StringToEnum<T>(string enumStr)
        {
            string[] names = Enum.GetNames(typeof(T));
            for (int i = 0; i < names.Length; i++)
            {
                if (enumStr.Equals(names[i], StringComparison.CurrentCultureIgnoreCase))
                {
                    return (T)Enum.Parse(typeof(T), names[i]);
                }
            }

            return (T)Enum.Parse(typeof(T), names[0]);
        }
    }
}
