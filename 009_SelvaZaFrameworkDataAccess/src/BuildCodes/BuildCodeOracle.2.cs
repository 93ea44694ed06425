using System;

using SelvaZa.Framework.Common;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess.DAL;

namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    /// <summary>
    /// Maps Oracle column type names to C# type names for code generation.
    /// </summary>
    class BuildCodeOracle:BuildCode
    {
        public BuildCodeOracle(DalBase dal) : base(dal) { }

        public BuildCodeOracle(BLLBase bll) : base(bll) { }

        /// <summary>
        /// 根据数据库类型对应变量类型(数据库数据类型小写)，返回并C#语言的变量类型
        /// </summary>
        protected override string GetCSharpDataTypeString(string dataBaseDataType)
        {
            string result;
            // Matching is exact and case-sensitive, so names must arrive lowercase. "NUMBER", for
            // example, would become object.
            switch (dataBaseDataType)
            {
                // Every number maps to decimal, whatever its precision or scale.
                case "number":
                    result = "decimal";
                    break;
                case "varchar2":
                case "nvarchar2":
                case "char":
                case "clob":
                    result = "string";
                    break;
                case "date":
                    result = "DateTime";
                    break;
                case "blob":
                    result = "byte[]";
                    break;
                default:
                    result = "object";
                    break;
            }
            return result;
        }
    }
}
