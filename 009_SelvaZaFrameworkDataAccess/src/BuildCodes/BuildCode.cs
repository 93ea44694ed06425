/*
 * Generates C# source text for entity classes from database metadata. GetTableInfo, GetColumnInfo,
 * GetProcInfo and GetProcParamInfo read the schema through the data-access object's current
 * connection and turn its rows into ModelTable, ModelField, ModelProc and ModelProcParam lists.
 * The GetModelCode and GetProcedureModelCode overloads then write those lists out as class text.
 * Their one-argument forms take the namespace root from the entry assembly's name. Subclasses
 * supply the database-type to C#-type mapping used for procedure parameters, and may rename the
 * schema collection that holds parameters. Both generators write the namespace they are given into
 * one shared field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaZa.Framework.Common.Models.TableModel;
using System.Data.Common;
using System.Data;

namespace SelvaZa.Framework.DataAccess.BuildCodes {
    /// <summary>
    /// 创建代码
    /// </summary>
    public abstract class BuildCode {
        /// <summary>
        /// Set from the appNameSpace argument on each table-model or procedure-model generation
        /// call; the generated namespace is this value plus ".Model".
        /// </summary>
        private string _AppNameSpace = "";
        /// <summary>
        /// 数据访问对象
        /// </summary>
        protected SelvaZa.Framework.DataAccess.DAL.DalBase DALObj;

        /// <summary>
        /// 取得C#数据类型的字符串
        /// </summary>
        /// <param name="dbDataType"></param>
        /// <returns></returns>
        protected abstract string GetCSharpDataTypeString(string dbDataType);

        /// <summary>
        /// 存储过程参数的架构集合名称(MySQL为"Procedure Parameters")
        /// </summary>
        protected virtual string ProcParamSchemaName {
            // Name of the GetSchema collection that GetProcParamInfo reads; a subclass overrides
            // it when its provider uses another collection name.
            get { return "ProcedureParameters"; }
        }


        /// <summary>
        /// Reads the connection string from the DAL's current connection while constructing, so dal
        /// and its DBHelper must already hold a connection.
        /// </summary>
        public BuildCode(SelvaZa.Framework.DataAccess.DAL.DalBase dal) {
            DALObj = dal;
            _ConnectString = DALObj.DBHelper.CurrentConnection.ConnectionString;
        }

        /// <summary>
        /// Works like the DAL constructor, but takes the data-access object held by the
        /// business-logic object.
        /// </summary>
        public BuildCode(SelvaZa.Framework.DataAccess.BLL.BLLBase bll) {
            DALObj = bll._DAL;
            _ConnectString = DALObj.DBHelper.CurrentConnection.ConnectionString;
        }

        /// <summary>
        /// 链接字符串
        /// </summary>
        private string _ConnectString;

        /// <summary>
        /// 取得表信息
        /// </summary>
        /// <returns></returns>
        protected internal virtual List<ModelTable> GetTableInfo() {
            DataTable tableDt = null;
            //取数据库当前连接对象
            using (var conn = DALObj.DBHelper.CurrentConnection) {
                // The connection is opened here and disposed when the using block ends, so callers
                // need not open it beforehand.
                conn.Open();
                //取得数据库表和字段信息
                DataTable tempDt = null;
                tempDt = conn.GetSchema("Tables");

                // Sorting by type and then by name keeps all rows of one Table_Type together, each
                // group in name order; the returned list keeps this order.
                tempDt.DefaultView.Sort = "Table_Type,Table_Name";
                tableDt = tempDt.DefaultView.ToTable();
            }

            List<ModelTable> retObj = new List<ModelTable>();
            for (int intI = 0; intI < tableDt.Rows.Count; intI++) {
                ModelTable temp = new ModelTable();
                temp.IsUse = true;
                temp.TableName = tableDt.Rows[intI]["Table_Name"].ToString();
                // The remark defaults to the table name because no description is read from the
                // schema.
                temp.TableRemark = temp.TableName;
                // Only a type equal to VIEW, ignoring case, becomes a view; any other value, such
                // as BASE TABLE, is recorded as a table.
                if ("VIEW".Equals(tableDt.Rows[intI]["Table_Type"].ToString(), StringComparison.CurrentCultureIgnoreCase)) {
                    temp.TableType = TableTypeEnum.View.ToString();
                } else {
                    temp.TableType = TableTypeEnum.Table.ToString();
                }
                retObj.Add(temp);
            }

            return retObj;
        }

        /// <summary>
        /// 取得表字段信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        protected internal virtual List<ModelField> GetColumnInfo(string tableName) {
            // The table name goes into the query text exactly as given, and the query is run only
            // to read the schema of its result.
            string strInfoSql = string.Format("select * from {0}", tableName);

            DataTable tableDt;
            // KeyInfo makes the schema report the key columns; CloseConnection closes the
            // underlying connection when the reader is disposed at the end of this block.
            using (DbDataReader reader = DALObj.DBHelper.GetDataReader(strInfoSql, CommandType.Text
                                                , CommandBehavior.KeyInfo | CommandBehavior.CloseConnection)) {
                tableDt = reader.GetSchemaTable();
                // A missing or empty schema gives null rather than an empty list;
                // GetColumnNameList turns that null into an empty list, while GetModelCode passes
                // it on unchanged.
                if (tableDt == null || tableDt.Rows.Count == 0) return null;

                List<ModelField> retObj = new List<ModelField>();
                //已经有主键标志
                bool hasKey = false;
                //循环取得表字段信息
                for (int intI = 0; intI < tableDt.Rows.Count; intI++) {
                    //系统字段不作处理
                    bool IsHidden = tableDt.Rows[intI]["IsHidden"] != System.DBNull.Value
                                    && Convert.ToBoolean(tableDt.Rows[intI]["IsHidden"]);
                    // Hidden columns that KeyInfo can add to the schema are left out, so only
                    // columns of the select list become fields.
                    if (IsHidden) {
                        continue;
                    }

                    // ColumnDataTypeByCSharp holds the reported System.Type as text, e.g.
                    // System.Int32, and GetModelCode writes that text verbatim as the property
                    // type.
                    ModelField temp = new ModelField();
                    //名称
                    temp.ColumnName = tableDt.Rows[intI]["ColumnName"].ToString();
                    //sql数据类型
                    if (tableDt.Columns.Contains("DataTypeName")) {
                        // Filled only when the provider's schema table has a DataTypeName column;
                        // otherwise ColumnDataType keeps its default.
                        temp.ColumnDataType = tableDt.Rows[intI]["DataTypeName"].ToString();
                    }
                    //C#数据类型
                    temp.ColumnDataTypeByCSharp = tableDt.Rows[intI]["DataType"].ToString();
                    //长度
                    temp.ColumnLength = Convert.ToInt32(tableDt.Rows[intI]["ColumnSize"]);
                    //字段序号
                    temp.ColumnOrder = Convert.ToInt32(tableDt.Rows[intI]["ColumnOrdinal"]);
                    //注释
                    temp.ColumnRemark = temp.ColumnName;
                    //是否是自增长字段
                    if (tableDt.Columns.Contains("IsIdentity")
                        && tableDt.Rows[intI]["IsIdentity"] != DBNull.Value) {
                        // IsIdentity keeps its default when the provider has no IsIdentity column
                        // or reports DBNull for it.
                        temp.IsIdentity = Convert.ToBoolean(tableDt.Rows[intI]["IsIdentity"]);
                    }
                    //是否可以为空值
                    temp.IsNullAble = Convert.ToBoolean(tableDt.Rows[intI]["AllowDBNull"]);
                    //是否是主键
                    temp.IsPK = tableDt.Rows[intI]["IsKey"] != System.DBNull.Value && Convert.ToBoolean(tableDt.Rows[intI]["IsKey"]);
                    //启用
                    temp.IsUse = true;
                    //表名称
                    temp.TableName = tableName;
                    // Any declared key column sets hasKey, including each column of a composite
                    // key, and that skips all the fallbacks below.
                    if (temp.IsPK) hasKey = true;

                    retObj.Add(temp);
                }

                //如果没有主键, 就选择自增长
                if (!hasKey) {
                    // Fallback order: the first identity column, else the first non-nullable
                    // column, else the first column. Only one column is chosen, and its Remark is
                    // set to mark it as a guessed key. Example: columns Name (nullable), Code (not
                    // null) and Note (nullable), with no key and no identity, give IsPK on Code.
                    foreach (ModelField item in retObj) {
                        if (item.IsIdentity) {
                            item.IsPK = true;
                            hasKey = true;
                            item.Remark = "主键?";
                            break;
                        }
                    }
                }
                //如果没有主键, 取第一个不为空的字段
                if (!hasKey) {
                    foreach (ModelField item in retObj) {
                        if (!item.IsNullAble) {
                            item.IsPK = true;
                            hasKey = true;
                            item.Remark = "主键?";
                            break;
                        }
                    }
                }
                //如果没有主键, 将第一个列标为主键
                if (!hasKey) {
                    // This loop stops after its first item, so it marks only the first column; an
                    // empty list, e.g. when every column was hidden, leaves nothing marked.
                    foreach (ModelField item in retObj) {
                        item.IsPK = true;
                        hasKey = true;
                        item.Remark = "主键?";
                        break;
                    }
                }

                return retObj;
            }
        }

        /// <summary>
        /// 取得存储过程的参数信息
        /// </summary>
        /// <param name="procName"></param>
        /// <returns></returns>
        protected internal virtual List<ModelProcParam> GetProcParamInfo(string procName) {
            DataTable tableDt = null;
            using (var conn = DALObj.DBHelper.CurrentConnection) {
                //取数据库当前连接对象
                conn.Open();

                // Every parameter row in the database is read here and then filtered by procedure
                // name in the loop below.
                tableDt = conn.GetSchema(ProcParamSchemaName);
                tableDt.DefaultView.Sort = "Specific_Name";
                DataTable orderTable = tableDt.DefaultView.ToTable();

                List<ModelProcParam> retObj = new List<ModelProcParam>();
                for (int intI = 0; intI < orderTable.Rows.Count; intI++) {
                    string strSpecific_Name = orderTable.Rows[intI]["Specific_Name"].ToString();
                    // The name is matched against Specific_Name, ignoring case under the current
                    // culture.
                    if (procName.Equals(strSpecific_Name, StringComparison.CurrentCultureIgnoreCase)) {
                        ModelProcParam temp = new ModelProcParam();
                        string strParameter_Name = orderTable.Rows[intI]["Parameter_Name"].ToString();
                        // Rows with an empty parameter name, such as a function's return value, are
                        // skipped.
                        if (string.IsNullOrEmpty(strParameter_Name)) {
                            continue;
                        }
                        // The parameter sign is removed from each parameter name, e.g. "@UserId"
                        // becomes "UserId"; MySQL reports names without a sign.
                        temp.ParamName = strParameter_Name.TrimStart('@', '?', ':');
                        temp.ParamDataType = orderTable.Rows[intI]["Data_Type"].ToString();
                        // A DBNull length turns into an empty string, so parameters without a
                        // character length keep the default ParamLength; an nvarchar(50)
                        // parameter, for example, gives 50.
                        if (orderTable.Rows[intI]["CHARACTER_MAXIMUM_LENGTH"] != null
                            && orderTable.Rows[intI]["CHARACTER_MAXIMUM_LENGTH"].ToString().Length > 0)
                            temp.ParamLength = Convert.ToInt32(orderTable.Rows[intI]["CHARACTER_MAXIMUM_LENGTH"]);

                        // The raw mode text, such as IN, OUT or INOUT, is kept as it is;
                        // GetProcedureModelCode treats any mode that contains OUT as an output.
                        temp.ParamOutType = orderTable.Rows[intI]["PARAMETER_MODE"].ToString();

                        retObj.Add(temp);
                    }
                }

                // A name with no matching rows gives an empty list, not null.
                return retObj;
            }
        }

        /// <summary>
        /// 取得存储过程的信息
        /// </summary>
        /// <returns></returns>
        protected internal virtual List<ModelProc> GetProcInfo() {
            DataTable procDt = null;

            //取数据库当前连接对象
            using (var conn = DALObj.DBHelper.CurrentConnection) {
                conn.Open();
                //取得数据库表和字段信息
                DataTable tempDt = null;
                tempDt = conn.GetSchema("Procedures");

                tempDt.DefaultView.Sort = "Specific_Name";
                procDt = tempDt.DefaultView.ToTable();
            }

            List<ModelProc> retObj = new List<ModelProc>();
            string columnNam = "Specific_Name";
            for (int i = 0; i < procDt.Rows.Count; i++) {
                ModelProc tempObj = new ModelProc();
                // The routine's specific name becomes ProcName, the same key that GetProcParamInfo
                // filters on.
                tempObj.ProcName = procDt.Rows[i][columnNam].ToString();
                tempObj.ProcRemark = string.Empty;
                // ProcType is the routine type read from the row, e.g. PROCEDURE or FUNCTION.
                tempObj.ProcType = procDt.Rows[i]["ROUTINE_TYPE"].ToString();
                retObj.Add(tempObj);
            }

            return retObj;
        }

        /// <summary>
        /// 取得类的字段名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected string GetClassField(string fieldName) {
            // UserId, for example, gives _UserId; the case is left unchanged.
            return "_" + fieldName;
        }

        /// <summary>
        /// 取得类的属性名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected string GetClassAttribute(string fieldName) {
            // Upper-cases only the first character, so userId becomes UserId; an empty name throws
            // because Substring(0, 1) needs at least one character.
            return fieldName.Substring(0, 1).ToUpper() + fieldName.Substring(1);
        }
        /// <summary>
        /// 取得表的实体类的代码
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="appNameSpace"></param>
        /// <param name="fieldList"></param>
        /// <returns></returns>
        protected internal string GetModelCode(string tableName, string appNameSpace, List<ModelField> fieldList) {
            // Stores the namespace in the shared field before building; MyApp, for example, gives
            // the generated namespace MyApp.Model.
            _AppNameSpace = appNameSpace;
            string strNamespace = _AppNameSpace + ".Model";

            Common.StringPlus sbCodeStr = new Common.StringPlus();
            sbCodeStr.AppendLine("using System;");
            sbCodeStr.AppendLine("using System.Collections.Generic;");
            sbCodeStr.AppendLine("using System.Text;");
            sbCodeStr.AppendLine("using SelvaZa.Framework.Common.Models.TableModel;");
            sbCodeStr.AppendLine();
            sbCodeStr.AppendLine("namespace {0}", strNamespace);
            sbCodeStr.AppendLine("{");
            sbCodeStr.AppendSpaceLine(1, "public class {0} : ModelBase", tableName);
            sbCodeStr.AppendSpaceLine(1, "{");
            //添加类的字段
            Common.StringPlus fieldListStr = new Common.StringPlus();
            // The constants go into a second buffer so that they come out as one region after all
            // the properties.
            fieldListStr.AppendSpaceLine(2, "#region 静态的字段名的方法");
            for (int i = 0; i < fieldList.Count; i++) {
                string strFieldType = fieldList[i].ColumnDataTypeByCSharp;
                string strFieldName = GetClassField(fieldList[i].ColumnName);
                string strAttributeName = GetClassAttribute(fieldList[i].ColumnName);
                string strFieldRemark = fieldList[i].ColumnRemark;

                // Writes one constant per column, named CN plus the property name and holding the
                // raw column name; column userId, for example, gives CNUserId = "userId", and the
                // attribute below refers to this constant.
                fieldListStr.AppendSpaceLine(2, "public const string CN{0} = \"{1}\";", strAttributeName, fieldList[i].ColumnName);
                sbCodeStr.AppendSpaceLine(2, "private {0} {1};", strFieldType, strFieldName);
                sbCodeStr.AppendSpaceLine(2, "/// <summary>");
                sbCodeStr.AppendSpaceLine(2, "/// {0}", strFieldRemark);
                sbCodeStr.AppendSpaceLine(2, "/// </summary>");
                // The attribute line is built in pieces: the primary-key, identity and not-null
                // flags are appended only when true, and then ")]" ends the line.
                sbCodeStr.AppendSpace(2, "[ModelAttribute(ColumnName = CN{0}", strAttributeName);
                if (fieldList[i].IsPK) {
                    sbCodeStr.Append(", IsPrimaryKey = true");
                }
                if (fieldList[i].IsIdentity) {
                    sbCodeStr.Append(", IsIdentity = true");
                }
                if (!fieldList[i].IsNullAble) {
                    sbCodeStr.Append(", IsNotNull = true");
                }
                sbCodeStr.AppendLine(")]");
                sbCodeStr.AppendSpaceLine(2, "public {0} {1}", strFieldType, strAttributeName);

                sbCodeStr.AppendSpaceLine(2, "{");
                // The doubled braces are escapes in the format string and come out as single
                // braces in the generated getter and setter.
                sbCodeStr.AppendSpaceLine(3, "get {{ return {0}; }}", strFieldName);
                sbCodeStr.AppendSpaceLine(3, "set {{ {0} = value; }}", strFieldName);
                sbCodeStr.AppendSpaceLine(2, "}");
                sbCodeStr.AppendLine();
            }
            fieldListStr.AppendSpaceLine(2, "#endregion");
            // The constants region is placed after all the properties and before the class's
            // closing brace.
            sbCodeStr.AppendLine(fieldListStr.ToString());
            sbCodeStr.AppendSpaceLine(1, "}");
            sbCodeStr.AppendLine("}");

            return sbCodeStr.ToString();
        }
        /// <summary>
        /// 取得表的实体类的代码
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="appNameSpace"></param>
        /// <returns></returns>
        public string GetModelCode(string tableName, string appNameSpace) {
            // Reads the current column list from the database and hands it to the three-argument
            // overload.
            List<ModelField> fieldList = GetColumnInfo(tableName);

            return GetModelCode(tableName, appNameSpace, fieldList);
        }
        /// <summary>
        /// 取得表的实体类的代码
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string GetModelCode(string tableName) {
            //根据反射取得命名空间
            string strName = System.Reflection.Assembly.GetEntryAssembly().FullName;
            // An assembly's full name begins with its simple name followed by a comma, so "MyApp,
            // Version=..., Culture=..." gives MyApp as the namespace root.
            strName = strName.Substring(0, strName.IndexOf(","));

            return GetModelCode(tableName, strName);
        }

        /// <summary>
        /// 取得存储过程的实体类的代码
        /// </summary>
        /// <param name="proceName"></param>
        /// <param name="appNameSpace"></param>
        /// <param name="procParamList"></param>
        /// <returns></returns>
        protected internal string GetProcedureModelCode(string proceName, string appNameSpace, List<ModelProcParam> procParamList) {
            _AppNameSpace = appNameSpace;
            Common.StringPlus sbCodeStr = new Common.StringPlus();
            string strNamespace = _AppNameSpace + ".Model";

            sbCodeStr.AppendLine("using System;");
            sbCodeStr.AppendLine("using System.Collections.Generic;");
            sbCodeStr.AppendLine("using System.Text;");
            sbCodeStr.AppendLine("using SelvaZa.Framework.Common.Models;");
            sbCodeStr.AppendLine("using SelvaZa.Framework.Common.Models.ProcedureModel;");
            sbCodeStr.AppendLine();
            sbCodeStr.AppendLine("namespace {0}", strNamespace);
            sbCodeStr.AppendLine("{");
            // The class is named Proc_ plus the procedure name, e.g. Proc_GetUser, and derives
            // from ProcedureObjBase.
            sbCodeStr.AppendSpaceLine(1, "public class Proc_{0} : ProcedureObjBase", proceName);
            sbCodeStr.AppendSpaceLine(1, "{");
            //添加类的字段
            for (int i = 0; i < procParamList.Count; i++) {
                // Unlike table models, parameter types come from the subclass's mapping of the
                // database type name, not from a reported CLR type.
                string strFieldType = GetCSharpDataTypeString(procParamList[i].ParamDataType);
                string strFieldName = GetClassField(procParamList[i].ParamName);
                string strAttributeName = GetClassAttribute(procParamList[i].ParamName);
                string strFieldRemark = procParamList[i].ParamRemark;


                sbCodeStr.AppendSpaceLine(2, "private {0} {1};", strFieldType, strFieldName);
                sbCodeStr.AppendSpaceLine(2, "/// <summary>");
                sbCodeStr.AppendSpaceLine(2, "/// {0}", strFieldRemark);
                sbCodeStr.AppendSpaceLine(2, "/// </summary>");
                // Contains is case-sensitive and matches both OUT and INOUT, so either mode gets
                // the output attribute.
                if (procParamList[i].ParamOutType.Contains("OUT")) {
                    sbCodeStr.AppendSpaceLine(2, "[ProcedureOutParam]");
                }
                sbCodeStr.AppendSpaceLine(2, "public {0} {1}", strFieldType, strAttributeName);

                sbCodeStr.AppendSpaceLine(2, "{");
                sbCodeStr.AppendSpaceLine(3, "get {{ return {0}; }}", strFieldName);
                sbCodeStr.AppendSpaceLine(3, "set {{ {0} = value; }}", strFieldName);
                sbCodeStr.AppendSpaceLine(2, "}");
                sbCodeStr.AppendLine();
            }
            sbCodeStr.AppendSpaceLine(1, "}");
            sbCodeStr.AppendLine("}");

            return sbCodeStr.ToString();
        }
        /// <summary>
        /// 取得存储过程的实体类的代码
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="appNameSpace"></param>
        /// <returns></returns>
        public string GetProcedureModelCode(string procName, string appNameSpace) {
            // The parameters are read from the schema again on each call.
            var procParams = GetProcParamInfo(procName);

            return GetProcedureModelCode(procName, appNameSpace, procParams);
        }

        /// <summary>
        /// 取得存储过程的实体类的代码
        /// </summary>
        /// <param name="procName"></param>
        /// <returns></returns>
        public string GetProcedureModelCode(string procName) {
            // Uses the entry assembly's simple name as the namespace root, as the table overload
            // does.
            string strName = System.Reflection.Assembly.GetEntryAssembly().FullName;
            strName = strName.Substring(0, strName.IndexOf(","));

            return GetProcedureModelCode(procName, strName);
        }
        /// <summary>
        /// 取得数据库表名称列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetTableNameList() {
            List<string> tableList = new List<string>();
            //取得数据表信息
            var tableInfoList = GetTableInfo();
            // Flattens GetTableInfo to names in the type-then-name order it returns; a null result
            // gives an empty list.
            if (tableInfoList != null) {
                foreach (ModelTable table in tableInfoList) {
                    tableList.Add(table.TableName);
                }
            }

            return tableList;
        }
        /// <summary>
        /// 取得表字段的名称列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<string> GetColumnNameList(string tableName) {
            List<string> columnList = new List<string>();
            // GetColumnInfo returns null for an empty schema, and this check turns that into an
            // empty list.
            List<ModelField> columnObjList = GetColumnInfo(tableName);
            if (columnObjList != null) {
                foreach (ModelField columnObj in columnObjList) {
                    columnList.Add(columnObj.ColumnName);
                }
            }

            return columnList;
        }
        /// <summary>
        /// 取得存储过程名称列表
        /// </summary>
        /// <returns></returns>
        public virtual List<string> GetProceduresList() {
            // Virtual, so a subclass can list procedures another way; the names follow the
            // Specific_Name order of GetProcInfo.
            List<string> procList = new List<string>();
            List<ModelProc> procObjList = GetProcInfo();
            if (procObjList != null) {
                foreach (ModelProc procObj in procObjList) {
                    procList.Add(procObj.ProcName);
                }
            }

            return procList;
        }
    }


}
