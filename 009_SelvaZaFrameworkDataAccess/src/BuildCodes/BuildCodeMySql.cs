/*
 * Maps MySQL column type names to C# type names for generated code, and names the schema
 * collection from which stored procedure parameters are read. Both are overrides of BuildCode, and
 * the two constructors hand a DalBase or a BLLBase on to that base class.
 */
using System;
using System.Data.SqlClient;
using SelvaZa.Framework.DataAccess.DAL;
using System.Data.OleDb;
using SelvaZa.Framework.DataAccess.BLL;

namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    public class BuildCodeMySql : BuildCode
    {
        public BuildCodeMySql(DalBase dal) : base(dal) { }

        public BuildCodeMySql(BLLBase bll) : base(bll) { }

        /// <summary>
        /// MySQL存储过程参数的架构集合名称
        /// </summary>
        protected override string ProcParamSchemaName
        {
            get { return "Procedure Parameters"; }
        }

        /// <summary>
        /// 根据数据库类型对应变量类型(数据库数据类型小写)，返回并C#语言的变量类型
        /// </summary>
        protected override string GetCSharpDataTypeString(string dbDataType)
        {

            string result;
            // The name is lowered first, so matching ignores case; a null dbDataType throws
            // NullReferenceException here.
            switch (dbDataType.ToLower())
            {
                // tinyint and integer both map to int, the same as int itself.
                case "tinyint":
                case "int":
                case "integer":
                    result = "int";
                    break;
                case "smallint":
                    // smallint is a signed 16-bit integer, read as short.
                    result = "short";
                    break;
                case "bigint":
                    result = "long";
                    break;

                case "boolean":
                case "bit":
                    result = "bool";
                    break;
                case "uniqueidentifier":
                    result = "Guid";
                    break;

                case "smalldatetime":
                case "datetime":
                case "date":
                    result = "DateTime";
                    break;
                case "decimal":
                case "money":
                case "numeric":
                case "smallmoney":
                    result = "decimal";
                    break;

                case "float":
                case "real":
                    result = "double";
                    break;


                case "varchar":
                case "nvarchar":
                case "char":
                case "text":
                // An empty type name counts as text, so "" gives "string".
                case "":
                    result = "string";
                    break;
                default:
                    // Any name not listed, such as "blob" or "mediumint", yields "object", so the
                    // generated member is untyped.
                    result = "object";
                    break;
            }

            return result;

        }
    }
}
