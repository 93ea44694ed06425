/*
 * Supplies the database-type to C#-type mapping that BuildCode uses when generating procedure
 * models, using SQL Server type names plus a few others such as integer and boolean. Names are
 * matched ignoring case. An empty name becomes string, and any type not listed, such as a binary
 * type, becomes object.
 */
using System;
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.Common;

namespace SelvaZa.Framework.DataAccess.BuildCodes {
    /// <summary>
    /// Inherits all schema reading and code generation from BuildCode and defines only the type
    /// mapping.
    /// </summary>
    class BuildCodeSQL : BuildCode {
        public BuildCodeSQL(SelvaZa.Framework.DataAccess.DAL.DalBase dal) : base(dal) { }

        public BuildCodeSQL(SelvaZa.Framework.DataAccess.BLL.BLLBase bll) : base(bll) { }

        protected override string GetCSharpDataTypeString(string dbDataType) {
            string dataType;

            // Lower-casing first makes NVARCHAR and nvarchar map alike; the result is written
            // straight into the generated code, so money gives decimal and float gives double.
            switch (dbDataType.ToLower()) {
                //整形
                case "tinyint":
                case "int":
                case "integer":
                    dataType = "int";
                    break;
                // smallint is a signed 16-bit integer, read as short; tinyint maps to int.
                case "smallint":
                    dataType = "short";
                    break;
                case "bigint":
                    dataType = "long";
                    break;
                //布尔型
                case "boolean":
                case "bit":
                    dataType = "bool";
                    break;
                case "uniqueidentifier":
                    dataType = "Guid";
                    break;
                case "smalldatetime":
                case "datetime":
                case "date":
                    dataType = "DateTime";
                    break;
                case "decimal":
                case "money":
                case "numeric":
                case "smallmoney":
                    dataType = "decimal";
                    break;
                case "float":
                case "real":
                    dataType = "double";
                    break;
                case "varchar":
                case "nvarchar":
                case "char":
                case "text":
                case ""://是存储过程的输出参数
                    dataType = "string";
                    break;
                //字节型，二进制数据
                default:
                    dataType = "object";
                    break;
            }
            return dataType;
        }
    }
}
