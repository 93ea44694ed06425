/*
 * Turns model classes into SQL text plus a dictionary of parameter values, using a model analyser
 * for table names and the column mapping of each property. Every generated parameter name is
 * ParamSignStr, then the column name, then "_" and a suffix (the model or key index, or "z"), so
 * the values of several rows can sit in one statement batch. The base class builds insert, update,
 * delete, existence, search and count text; subclasses supply the dialect-specific top-N and
 * paging queries. ParamSignStr has to be set before any generator runs, or the names have no
 * prefix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Exceptions;
using SelvaZa.Framework.Common.Helpers;
using SelvaZa.Framework.Common.Models.TableModel;

namespace SelvaZa.Framework.DataAccess.BuildSQLText
{
    /// <summary>
    /// 生成SQL文本类
    /// </summary>
    public abstract class BuildSQL
    {
        /// <summary>
        /// 解释实体类
        /// </summary>
        private ModelAnaly _ModelAnaly;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BuildSQL()
        {
            // The analyser supplies the table name and, per property, a ModelAttribute carrying
            // the column name and the identity and primary-key flags that every helper below
            // reads.
            _ModelAnaly = ConfigFactory.CreateModelAnaly();
        }

        /// <summary>
        /// Backing field for the parameter prefix; null until a caller sets it.
        /// </summary>
        string paramSignStr;
        /// <summary>
        /// 参数加载连接字符串后的参数标识
        /// </summary>
        protected internal virtual string ParamSignStr
        {
            // string.Format renders a null prefix as empty, so an unset value gives names such as
            // "Name_0" rather than "@Name_0".
            get { return paramSignStr; }
            set { paramSignStr = value; }
        }

        /// <summary>
        /// 生成获取TopN记录的SQL与参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="topCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="orderByStr"></param>
        /// <param name="sqlText"></param>
        /// <param name="selectFields"></param>
        public abstract void GenerateTopCountSQLText<T>(int topCount, string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, out string sqlText, string[] selectFields) where T : ModelBase, new();

        /// <summary>
        /// 生成获取分页记录SQL与参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="onePageCount"></param>
        /// <param name="pageNo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="orderByStr"></param>
        /// <param name="sqlText"></param>
        /// <param name="selectFields"></param>
        public abstract void GeneratePageSQLTextAndParam<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, out string sqlText, string[] selectFields) where T : ModelBase, new();

        /// <summary>
        /// 移除指定的字段
        /// </summary>
        /// <param name="sourceFields">原始字段</param>
        /// <param name="removeFields">要过滤的字段</param>
        /// <returns></returns>
        protected internal string[] RemoveFields(string[] sourceFields, params string[] removeFields)
        {
            // With nothing to remove, the source array itself is returned, not a copy.
            if (removeFields == null || removeFields.Length == 0) return sourceFields;
            List<string> outList = new List<string>();
            // IsAdd is set when a source field matches a removal name, and such a field is left
            // out of the result.
            bool IsAdd = false;
            for (int i = 0; i < sourceFields.Length; i++)
            {
                IsAdd = false;
                for (int j = 0; j < removeFields.Length; j++)
                {
                    // Matching ignores case and keeps source order, e.g. source {"Id","Name"} with
                    // remove "id" gives {"Name"}.
                    if (removeFields[j].Equals(sourceFields[i], StringComparison.OrdinalIgnoreCase))
                    {
                        IsAdd = true;
                        break;
                    }
                }
                if (!IsAdd)
                {
                    outList.Add(sourceFields[i]);
                }
            }
            return outList.ToArray();
        }

        /// <summary>
        /// 获取表名
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected internal string GetTableName<T>() where T : ModelBase, new()
        {
            return _ModelAnaly.GetTableName<T>();
        }

        /// <summary>
        /// 获取类名字段对应的表字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected internal string[] GetAllFields<T>() where T : ModelBase, new()
        {
            // Column order follows the key enumeration of the analyser's dictionary, which keys by
            // property name.
            Dictionary<string, ModelAttribute> Dict_Model = _ModelAnaly.GetModelAttribute<T>();
            List<string> fieldList = new List<string>();
            foreach (var fn in Dict_Model.Keys)
            {
                fieldList.Add(Dict_Model[fn].ColumnName);
            }
            return fieldList.ToArray();
        }

        /// <summary>
        /// 获取增加SQL文本要更改的字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected string[] GetInsertFields<T>() where T : ModelBase, new()
        {
            Dictionary<string, ModelAttribute> Dict_Model = _ModelAnaly.GetModelAttribute<T>();
            List<string> fieldList = new List<string>();
            //需要剔除自动增加的字段
            foreach (var fn in Dict_Model.Keys)
            {
                // Identity columns are skipped because their values come from the database, not
                // the model.
                if (Dict_Model[fn].IsIdentity)
                { }
                else
                    fieldList.Add(Dict_Model[fn].ColumnName);
            }
            // Throws when the model maps no columns or every column is an identity.
            if (fieldList == null || fieldList.Count == 0)
            {
                string tips = string.Format("解析{0}类的字段失败", typeof(T));
                throw new FrameworkException(tips);
            }
            return fieldList.ToArray();
        }

        /// <summary>
        /// 生成字符串中的sql语句中的字段
        /// </summary>
        /// <param name="fieldArr"></param>
        /// <returns></returns>
        protected string GetSelectFieldStr(string[] fieldArr)
        {
            // Returns null, not an empty string, for an empty list.
            if (fieldArr == null || fieldArr.Length == 0) return null;
            StringBuilder strBuilder = new StringBuilder();
            // All but the last field get a trailing comma, e.g. {"A","B","C"} gives "A,B,C".
            for (int i = 0; i < fieldArr.Length - 1; i++)
            {
                strBuilder.AppendFormat("{0},", fieldArr[i]);
            }
            strBuilder.AppendFormat("{0}", fieldArr[fieldArr.Length - 1]);
            return strBuilder.ToString();
        }

        /// <summary>
        /// 获取唯一主键
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected internal string GetPrimaryKeyName<T>() where T : ModelBase, new()
        {
            Dictionary<string, ModelAttribute> Dict_Model = _ModelAnaly.GetModelAttribute<T>();
            // Returns the first column flagged as primary key in dictionary order, so with several
            // flagged columns only one is used.
            foreach (string m in Dict_Model.Keys)
            {
                if (Dict_Model[m].IsPrimaryKey)
                {
                    return Dict_Model[m].ColumnName;
                }
            }
            // An empty string means the model has no primary key column.
            return string.Empty;
        }

        /// <summary>
        /// 把实体类转成 字段名-值对
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        protected Dictionary<string, object> GetModelValue<T>(T model) where T : ModelBase, new()
        {
            Dictionary<string, ModelAttribute> Dict_Model = _ModelAnaly.GetModelAttribute<T>();
            Dictionary<string, object> Dict_Value = new Dictionary<string, object>();
            foreach (var key in Dict_Model.Keys)
            {
                // The dictionary key is the property name, used to read the value; the result is
                // keyed by column name instead.
                var p = ReflectionHelper.GetPropertyInfo<T>(key);
                var dbField = Dict_Model[key].ColumnName;
                object v = p.GetValue(model, null);
                Type t = p.PropertyType;
                // Null property values become DBNull so the parameter sends a database NULL.
                if (v == null) v = DBNull.Value;
                // The result uses the default case-sensitive comparer, so lookups by column name
                // must match the mapped spelling exactly; two properties mapped to one column make
                // this Add throw.
                Dict_Value.Add(Dict_Model[key].ColumnName, v);
            }
            return Dict_Value;
        }

        /// <summary>
        /// 判断SQLwhere 是否为空
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        protected internal bool CheckSqlWhere(ref string sqlWhere)
        {
            // Null, empty and whitespace-only clauses all count as no where clause.
            if (string.IsNullOrEmpty(sqlWhere)) return false;
            if (sqlWhere.Trim().Length == 0) return false;
            return true;
        }

        /// <summary>
        /// 生成增加的sql文本及参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <param name="models"></param>
        public virtual void GenerateInsertSQLTextAndParam<T>(out string sqlText, out Dictionary<string, object> dbParams, string[] ignoreFields, params T[] models) where T : ModelBase, new()
        {
            /*
              insert into K(k,S) select 1,'2' union all select 3,'4';
           */
            StringPlus strPlus = new StringPlus();
            // At least one model is required.
            if (models == null || models.Length == 0) throw new Exception("生成增加SQL文本出错,实体为null");
            string[] insertFieldArr = GetInsertFields<T>();
            //剔除不用的字段
            insertFieldArr = RemoveFields(insertFieldArr, ignoreFields);
            string tableName = GetTableName<T>();
            string fieldSelectStr = GetSelectFieldStr(insertFieldArr);
            // For two models with columns A and B this gives "insert into T(A,B)", then "select
            // @A_0,@B_0 union all " and "select @A_1,@B_1", so all rows go in with one statement.
            strPlus.AppendLine(@"insert into {0}({1})", tableName, fieldSelectStr);
            dbParams = new Dictionary<string, object>();
            Dictionary<string, object> fieldValueDict;
            string fieldName, fieldParamName;
            for (int i = 0; i < models.Length; i++)
            {
                fieldValueDict = GetModelValue(models[i]);
                strPlus.Append("select ");
                for (int j = 0; j < insertFieldArr.Length; j++)
                {
                    fieldName = insertFieldArr[j];
                    // The row index in the name keeps each model's values apart, e.g. column A of
                    // the second model is "@A_1".
                    fieldParamName = string.Format("{2}{0}_{1}", fieldName, i, ParamSignStr);
                    strPlus.Append("{0}", fieldParamName);
                    if (j != insertFieldArr.Length - 1)
                    {
                        strPlus.Append(",");
                    }
                    else
                    {
                        // " union all " is written only between rows, never after the last one.
                        if (i != models.Length - 1)
                        {
                            strPlus.AppendLine(" union all ");
                        }
                    }
                    // Values are looked up by the column name from the insert list, which comes
                    // from the same mapping, so each key is present.
                    dbParams.Add(fieldParamName, fieldValueDict[fieldName]);
                }
            }
            sqlText = strPlus.ToString();
        }


        /// <summary>
        /// 生成更新SQL文本和参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="models"></param>
        public virtual void GenerateUpdateSQLTextAndParam<T>(out string sqlText, ref Dictionary<string, object> dbParams, string sqlWhere, string[] updateFields, params T[] models) where T : ModelBase, new()
        {
            /*
             Update K Set a='aa',b='ad' Where k=@k_0
             */
            if (models == null || models.Length == 0) throw new Exception("生成增加SQL文本出错,实体为null");
            StringPlus strPlus = new StringPlus();
            // With no update fields given, every mapped column is updated.
            if (updateFields == null || updateFields.Length == 0)
            {
                var fieldsArr = GetAllFields<T>();
                updateFields = fieldsArr;
            }
            string ketField = GetPrimaryKeyName<T>();
            // The primary key is always taken out of the Set list, so a key value is never
            // overwritten.
            updateFields = RemoveFields(updateFields, ketField);
            // New parameters are added to the caller's dictionary, or to a new one that flows back
            // through ref.
            if (dbParams == null) dbParams = new Dictionary<string, object>();
            string tableName = GetTableName<T>();
            Dictionary<string, object> fieldValueDict;
            string fieldParamName;
            for (int i = 0; i < models.Length; i++)
            {
                fieldValueDict = GetModelValue<T>(models[i]);
                strPlus.Append(@"Update {0} Set ", tableName);
                for (int j = 0; j < updateFields.Length; j++)
                {
                    fieldParamName = string.Format("{2}{0}_{1}", updateFields[j], i, ParamSignStr);
                    strPlus.Append(@"{0}={1}", updateFields[j], fieldParamName);
                    if (j != updateFields.Length - 1)
                    {
                        strPlus.Append(",");
                    }
                    // A caller-supplied field name that does not match a column name exactly makes
                    // this lookup throw KeyNotFoundException.
                    dbParams.Add(fieldParamName, fieldValueDict[updateFields[j]]);
                }
                // A supplied where clause is appended to every model's update after a space, so it
                // must carry its own "where"; it then replaces the primary-key filter.
                if (CheckSqlWhere(ref sqlWhere))
                {
                    strPlus.AppendLine(" {0}", sqlWhere);
                }
                else
                {
                    // For key Id and the third model the key parameter is "@Id_2", e.g. "where
                    // Id=@Id_2".
                    fieldParamName = string.Format("{2}{0}_{1}", ketField, i, ParamSignStr);
                    strPlus.AppendLine(@" where {0}={1} ", ketField, fieldParamName);
                    dbParams.Add(fieldParamName, fieldValueDict[ketField]);
                }
                // Each model's update ends with ";", so several models produce one batch of
                // statements.
                strPlus.Append(";");
            }
            sqlText = strPlus.ToString();
        }

        /// <summary>
        /// 生成删除的SQL文本与参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="pkValues"></param>
        public virtual void GenerateDeleteSQLTextAndParam<T>(out string sqlText, ref Dictionary<string, object> dbParams, string sqlWhere, params object[] pkValues) where T : ModelBase, new()
        {
            /*
             Delete From k Where a=@a;
             * Delete From k Where m=@m;
             */
            StringPlus strPlus = new StringPlus();
            // Parameters are added to the caller's dictionary, or a new one returned through ref.
            if (dbParams == null)
            {
                dbParams = new Dictionary<string, object>();
            }
            string tableName = GetTableName<T>();
            string primaryField;
            string fieldParamName;
            // Key values take precedence; sqlWhere is read only when no keys are passed.
            if (pkValues != null && pkValues.Length > 0)
            {
                primaryField = GetPrimaryKeyName<T>();
                // A single argument that is itself an array is flattened, so passing new[]{3,5}
                // deletes keys 3 and 5 rather than treating the array as one key.
                if (pkValues.Length == 1 && pkValues[0] is Array)
                {
                    Array arr = (Array)pkValues[0];
                    pkValues = new object[arr.Length];
                    ArrayList lst = new ArrayList();
                    foreach (object o in arr)
                    {
                        lst.Add(o);
                    }
                    pkValues = lst.ToArray();
                }
                for (int i = 0; i < pkValues.Length; i++)
                {
                    // One statement per key, e.g. "delete from T where Id=@Id_0;delete from T
                    // where Id=@Id_1;".
                    fieldParamName = string.Format("{2}{0}_{1}", primaryField, i, ParamSignStr);
                    strPlus.Append("delete from {0}", tableName);
                    strPlus.Append(" where {0}={1};", primaryField, fieldParamName);
                    dbParams.Add(fieldParamName, pkValues[i]);
                }
            }
            else
            {
                strPlus.Append(@"delete from {0}", tableName);
                if (CheckSqlWhere(ref sqlWhere))
                {
                    // The clause is appended after a space as given, so it must include its own
                    // "where".
                    strPlus.AppendLine(" {0}", sqlWhere);
                }
                else
                {
                    // With neither keys nor a clause, "where 1!=1" matches no row, so nothing is
                    // deleted.
                    strPlus.Append(" where 1!=1");
                }
            }
            sqlText = strPlus.ToString();
        }

        /// <summary>
        /// 生成是否存在的sql文本
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlText"></param>
        public virtual void GenerateIsExistSQLText<T>(object pkeyValue, string fieldName, object fieldValue, string sqlWhere, ref Dictionary<string, object> dbParams, out string sqlText) where T : ModelBase, new()
        {
            /*
              Select Count(1) From K where b=@b
             */
            StringPlus strPlus = new StringPlus();
            string tableName = GetTableName<T>();
            // Counts matching rows; the caller reads a non-zero count as "exists".
            strPlus.AppendLine(@"Select Count(1) From {0} ", tableName);
            bool IsNotNull = false;
            // A supplied clause is appended as given and must carry its own "where"; following
            // conditions are joined to it with "and".
            if (CheckSqlWhere(ref sqlWhere))
            {
                strPlus.Append(sqlWhere);
                IsNotNull = true;
            }
            else
            {
                // Without a clause the keyword is written here and a dictionary is created if the
                // caller passed none.
                strPlus.AppendLine(" where ");
                if (dbParams == null) dbParams = new Dictionary<string, object>();
            }
            // A key value restricts the count to rows whose primary key differs from it, so the
            // row holding that key is not counted.
            if (pkeyValue != null)
            {
                if (IsNotNull)
                {
                    //如果不是第一个值
                    strPlus.Append(" and ");
                }
                var pkFieldName = GetPrimaryKeyName<T>();
                // The "_z" suffix gives names such as "@Id_z"; if fieldName is the key column as
                // well, both conditions get the same name and the second Add throws.
                string fieldParamName = string.Format("{1}{0}_z", pkFieldName, ParamSignStr);
                // A fieldName test that follows is joined to this one with "and".
                strPlus.AppendLine("{0}<>{1}", pkFieldName, fieldParamName);
                dbParams.Add(fieldParamName, pkeyValue);
                IsNotNull = true;
            }
            if (!string.IsNullOrEmpty(fieldName))
            {
                if (IsNotNull)
                {
                    strPlus.Append(" and ");
                }
                string fieldParamName = string.Format("{1}{0}_z", fieldName, ParamSignStr);
                strPlus.AppendLine(@" {0}={1}", fieldName, fieldParamName);
                // The compared value is sent as a parameter, never written into the text.
                dbParams.Add(fieldParamName, fieldValue);
            }
            sqlText = strPlus.ToString();
        }


        /// <summary>
        /// 生成查询的SQL文本与参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlText"></param>
        /// <param name="selectFields">要查询的字段,为null那么为所有字段</param>
        public virtual void GenerateSearchSQLTextAndParam<T>(string sqlWhere, Dictionary<string, object> dbParams, out string sqlText, string[] selectFields) where T : ModelBase, new()
        {
            /*
              select * from user
             */
            StringPlus strPlus = new StringPlus();
            //执行系列的select
            if (selectFields == null || selectFields.Length == 0)
            {
                // An empty or null selection means every mapped column.
                selectFields = GetAllFields<T>();
            }
            string fieldStrSelect = GetSelectFieldStr(selectFields);
            string tableName = _ModelAnaly.GetTableName<T>();
            //开始组合SQL语句字符串
            strPlus.AppendLine(@"Select {0} from {1} ", fieldStrSelect, tableName);
            // The where text is appended raw; a null or empty clause adds nothing, and dbParams is
            // not read here.
            strPlus.Append(sqlWhere);
            sqlText = strPlus.ToString();
        }

        /// <summary>
        /// 生成记录数的SQL文本!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlText"></param>
        public virtual void GenerateCountSQLTextAndParam<T>(string sqlWhere, Dictionary<string, object> dbParams, out string sqlText) where T : ModelBase, new()
        {
            /*
              select count(*) As CountRecord From k
             */
            StringPlus strPlus = new StringPlus();
            //开始组合SQL语句字符串
            string tableName = _ModelAnaly.GetTableName<T>();
            // The count column is aliased CountRecord for callers reading it by name.
            strPlus.AppendLine(@"Select Count(1) as CountRecord From {0} ", tableName);
            if (CheckSqlWhere(ref sqlWhere))
            {
                // The clause is appended as given, so it must include "where".
                strPlus.Append(sqlWhere);
            }
            else
            {
                dbParams = null;
            }
            sqlText = strPlus.ToString();
        }
    }

    /// <summary>
    /// Oracle数据库生成SQL文本类
    /// </summary>
    public class BuildSQL_Oracle : BuildSQL
    {
        /// <summary>
        /// 生成获取TopN记录的SQL与参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="topCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        public override void GenerateTopCountSQLText<T>(int topCount, string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            // Builds the inner ordered query first, then wraps it.
            var strPlus = new StringBuilder();
            //执行系列的select
            if (selectFields == null || selectFields.Length == 0)
            {
                selectFields = GetAllFields<T>();
            }
            string tableName = GetTableName<T>();
            string fieldStrSelect = GetSelectFieldStr(selectFields);
            // Uses the same field list as the outer paging query, so callers get only the selected
            // columns.
            strPlus.AppendFormat(@"Select {0} From {1} ", fieldStrSelect, tableName);
            if (CheckSqlWhere(ref sqlWhere))
            {
                strPlus.Append(sqlWhere);
            }
            else
            {
                dbParams = null;
            }
            // The order text is appended after the where clause, so it must carry its own "order
            // by".
            strPlus.AppendFormat(" {0} ", orderByStr);
            // Oracle has no limit: the ordered query becomes a subquery and rownum keeps its first
            // rows, so the top rows follow that order.
            sqlText = string.Format("Select * From ({0}) where rownum <= {1}", strPlus, topCount);
        }


        /// <summary>
        /// 生成获取分页记录SQL与参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="onePageCount"></param>
        /// <param name="pageNo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sqlText"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        public override void GeneratePageSQLTextAndParam<T>(int onePageCount, int pageNo, int recordCount, string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, out string sqlText, string[] selectFields)
        {
            // Page 1 needs no lower bound, so it reuses the top-N query with onePageCount rows.
            if (pageNo == 1)
            {
                GenerateTopCountSQLText<T>(onePageCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
            }
            else
            {
                var strPlus = new StringBuilder();
                //执行系列的select
                if (selectFields == null || selectFields.Length == 0)
                {
                    selectFields = GetAllFields<T>();
                }
                string tableName = GetTableName<T>();
                string fieldStrSelect = GetSelectFieldStr(selectFields);
                // The field list is reused by the outer select so the helper rn column is not
                // returned to the caller.
                strPlus.AppendFormat(@"Select {0} From {1} ", fieldStrSelect, tableName);
                if (CheckSqlWhere(ref sqlWhere))
                {
                    strPlus.Append(sqlWhere);
                }
                else
                {
                    dbParams = null;
                }
                strPlus.Append(" " + orderByStr);
                // The ordered rows are numbered by rownum up to the end of the page and the earlier
                // pages are skipped: 20 per page, page 3 gives rn 41 to 60.
                sqlText = string.Format("Select {0} From (Select t.*, rownum rn From ({1}) t where rownum <= {2}) where rn > {3}",
                    fieldStrSelect, strPlus, onePageCount * pageNo, onePageCount * (pageNo - 1));
            }
        }
    }
}
