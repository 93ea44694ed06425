/*
 * Maps a database column type name to the C# type name written into generated code for
 * Oracle-backed classes. The lookup is case-insensitive, so "NUMBER", "Number" and "number" all
 * give "decimal". Integer, date, numeric, text and binary names are grouped onto one C# type per
 * group, and any name not listed falls to "object".
 */
using System;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.Common.Helpers;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Exceptions;
using System.Data.Common;

namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// 对Oracle自动的类进行支持
    /// </summary>
    public class BuildCodeOracle : BuildCode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dal"></param>
        public BuildCodeOracle(DalBase dal)
            : base(dal)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bll"></param>
        public BuildCodeOracle(BLLBase bll)
            : base(bll)
        { }

        /// <summary>
        /// 获取字段所对应的C#类的数据类型
        /// </summary>
        /// <param name="dbDataType"></param>
        /// <returns></returns>
        protected override string GetCSharpDataTypeString(string dbDataType)
        {
            string dataTypeStr;
            // The name is lower-cased before matching, so the case labels only need lower-case
            // spellings; a null name throws here from ToLower.
            switch (dbDataType.ToLower())
            {
                // tinyint is widened to int rather than given a narrower type.
                case "tinyint":
                case "int":
                case "integer":
                    dataTypeStr = "int";
                    break;
                // smallint is a signed 16-bit integer, read as short.
                case "smallint":
                    dataTypeStr = "short";
                    break;
                case "bigint":
                    dataTypeStr = "long";
                    break;
                case "boolean":
                case "bit":
                    dataTypeStr = "bool";
                    break;
                case "uniqueidentifier":
                    dataTypeStr = "Guid";
                    break;
                case "smalldatetime":
                case "datetime":
                case "date":
                    dataTypeStr = "DateTime";
                    break;
                case "decimal":
                case "money":
                case "numeric":
                case "smallmoney":
                case "number":
                    // Every fixed-point and Oracle "number" column becomes decimal, whatever its
                    // precision or scale, e.g. "NUMBER" gives "decimal".
                    dataTypeStr = "decimal";
                    break;
                case "float":
                case "real":
                    // Both float and real map to double.
                    dataTypeStr = "double";
                    break;
                case "varchar":
                case "nvarchar":
                case "char":
                case "text":
                case "varchar2":
                case "nvarchar2":
                case "clob":
                // An empty type name is treated as text and gets "string".
                case "":
                    dataTypeStr = "string";
                    break;
                case "blob":
                    // Only "blob" maps to a byte array; other binary names such as "raw" fall
                    // through to "object".
                    dataTypeStr = "byte[]";
                    break;
                default:
                    // Unlisted names, e.g. "timestamp" or "xml", give "object", so the generated
                    // property is untyped.
                    dataTypeStr = "object";
                    break;
            }
            return dataTypeStr;
        }
    }
}
