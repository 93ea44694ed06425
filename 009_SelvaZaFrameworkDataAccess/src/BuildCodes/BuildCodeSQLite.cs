/*
 * Turns SQLite schema data into code-generation input. It maps declared column types to C# type
 * names and lists the database's tables and views as ModelTable objects. GetTableInfo borrows the
 * DAL's DBHelper connection, reads both schema collections, and closes the connection before any
 * rows are processed.
 */
using System;
using System.Collections.Generic;

using SelvaZa.Framework.DataAccess.DAL;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.DataAccess.BLL;

namespace SelvaZa.Framework.DataAccess.BuildCodes
{
    class BuildCodeSQLite : BuildCode
    {
        public BuildCodeSQLite(DalBase dal)
            : base(dal)
        {
        }

        public BuildCodeSQLite(BLLBase bll)
            : base(bll)
        {
        }

        /// <summary>
        /// 根据数据库类型对应变量类型(数据库数据类型小写)，返回并C#语言的变量类型
        /// </summary>
        protected override string GetCSharpDataTypeString(string dbDataType)
        {
            string result;
            // Names are upper-cased first, so "integer" and "INTEGER" match alike; a null argument
            // throws.
            switch (dbDataType.ToUpper())
            {
                // INTEGER maps to long because SQLite stores integers in up to 8 bytes, while the
                // INT spelling is kept as int.
                case "INTEGER":
                    result = "long";
                    break;
                case "INT":
                    result = "int";
                    break;
                case "BOOLEAN":
                    result = "bool";
                    break;

                case "DATE":
                case "DATETIME":
                    result = "DateTime";
                    break;
                case "NUMERIC":
                case "REAL":
                    result = "decimal";
                    break;
                default:
                    // Every other name, including TEXT, BLOB, an empty string or a sized form such
                    // as "VARCHAR(50)", becomes string.
                    result = "string";
                    break;
            }

            return result;
        }


        protected internal override List<ModelTable> GetTableInfo()
        {
            DataTable tables = null;
            DataTable views = null;

            // The using block closes and disposes the connection once both schema tables are in
            // memory; the DataTables stay usable afterwards.
            using (DbConnection conn = this.DALObj.DBHelper.CurrentConnection)
            {
                conn.Open();
                tables = conn.GetSchema("Tables");
                views = conn.GetSchema("Views");
            }

            for (int i = 0; i < views.Rows.Count; i++)
            {
                // Each view is copied into the tables DataTable as a new row with Table_Type
                // "View", so a single sorted list holds both kinds.
                DataRow dr = tables.NewRow();
                dr["Table_Name"] = views.Rows[i]["Table_Name"];
                dr["Table_Type"] = "View";
                tables.Rows.Add(dr);
            }

            tables.DefaultView.Sort = "Table_Type,Table_Name";

            // ToTable copies the rows in DefaultView's sort order, grouped by Table_Type and then
            // by name.
            DataTable sourceTable = tables.DefaultView.ToTable();

            List<ModelTable> tabelList = new List<ModelTable>();
            for (int i = 0; i < sourceTable.Rows.Count; i++)
            {
                ModelTable modelTable = new ModelTable();
                modelTable.IsUse = true;
                modelTable.TableName = sourceTable.Rows[i]["Table_Name"].ToString();
                modelTable.TableRemark = modelTable.TableName;
                // The type check ignores case, so a row read as "view" or "VIEW" becomes View;
                // anything else becomes Table.
                if ("VIEW".Equals(sourceTable.Rows[i]["Table_Type"].ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    modelTable.TableType = TableTypeEnum.View.ToString();
                }
                else
                {
                    modelTable.TableType = TableTypeEnum.Table.ToString();
                }
                tabelList.Add(modelTable);
            }
            return tabelList;
        }
    }
}
