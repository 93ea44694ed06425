/*
 * Abstract data-access base that turns a model type and a condition into SQL through a
 * provider-specific BuildSQL object, converts name/value dictionaries into provider parameters and
 * runs the result through a DbHelperBase. Subclasses supply the helper, the SQL generator, the
 * parameter factory, the parameter prefix, the search object, the server time query and the code
 * builder. A typical call goes from a public method to a Generate* wrapper, then to
 * BuildSQLTextObj, then to GetDbParam(dictionary), and finally to a DBHelper execute, scalar,
 * table or reader call. Reader-based list methods then map each row onto model properties by
 * reflection. The constructor pushes ParamSignStr into the generator so that the placeholders in
 * the generated text and the parameter names share one prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.DataAccess.DbHelper;
using System.Data.Common;
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.Common;
using System.Data;
using System.Reflection;
using SelvaZa.Framework.DataAccess.BuildSQLText;
using SelvaZa.Framework.Common.Exceptions;
using SelvaZa.Framework.DataAccess.BuildCodes;
using SelvaZa.Framework.Common.Models.ProcedureModel;
using SelvaZa.Framework.DataAccess.ModelComponents;
using System.Data.SqlClient;


namespace SelvaZa.Framework.DataAccess.DAL
{
    public abstract class DalBase
    {
        #region 相关对象

        /// <summary>
        /// 用于操作数据库的对象
        /// </summary>
        public abstract DbHelperBase DBHelper { get; }

        /// <summary>
        /// Provider-specific SQL generator. Every Generate* wrapper below forwards to it, and the
        /// base constructor writes ParamSignStr into it, so it must be usable before a subclass
        /// constructor body runs.
        /// </summary>
        protected internal abstract BuildSQL BuildSQLTextObj { get; }

        /// <summary>
        /// Wraps one name/value pair in the provider's parameter type. The dictionary overload
        /// calls it once per entry and passes the dictionary key as the name.
        /// </summary>
        protected internal abstract DbParameter GetDbParam(string paramName, object paramValue);

        /// <summary>
        /// Builds the provider's search object and stamps it with this DAL's parameter prefix, so
        /// that conditions it produces use the same prefix as the parameters sent to the database.
        /// </summary>
        protected internal ISearch CreateISearch()
        {
            ISearch search = CreateSearchObj();
            search.ParamSignStr = this.ParamSignStr;
            return search;
        }

        /// <summary>
        /// Factory hook used only by CreateISearch; each subclass returns its own provider's search
        /// type.
        /// </summary>
        protected abstract ISearch CreateSearchObj();

        #endregion

        #region 辅助方法

        /// <summary>
        /// 生成新增SQL语句
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <param name="ignoreFields"></param>
        /// <param name="models"></param>
        protected internal virtual void GenerateInsertSQLTextAndParam<TModel>(out string sqlText, out Dictionary<string, object> dbParams,
            string[] ignoreFields, params TModel[] models)
            where TModel : ModelBase, new()
        {
            // The builder returns both the insert text and a new parameter dictionary. Unlike
            // update and delete, the caller supplies no parameters of its own here.
            BuildSQLTextObj.GenerateInsertSQLTextAndParam(out sqlText, out dbParams, ignoreFields, models);
        }

        /// <summary>
        /// 生成修改SQL语句
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <param name="updateFields"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="models"></param>
        protected internal virtual void GenerateUpdateSQLTextAndParam<TModel>(out string sqlText, ref Dictionary<string, object> dbParams,
           string sqlWhere, string[] updateFields, params TModel[] models)
            where TModel : ModelBase, new()
        {
            // dbParams is passed by ref so the builder can extend or replace the caller's
            // condition parameters with the models' values. Update then executes with whatever
            // dictionary comes back.
            BuildSQLTextObj.GenerateUpdateSQLTextAndParam<TModel>(out sqlText, ref dbParams,
                sqlWhere, updateFields, models);
        }

        /// <summary>
        /// 生成删除SQL语句
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="pkValues"></param>
        protected internal virtual void GenerateDeleteSQLTextAndParam<TModel>(out string sqlText, ref Dictionary<string, object> dbParams,
            string sqlWhere, params object[] pkValues)
            where TModel : ModelBase, new()
        {
            // Callers pass either key values with a null sqlWhere or a sqlWhere with null
            // pkValues. The ref dictionary lets the builder create parameters when the caller had
            // none, as in the key overload of Delete.
            BuildSQLTextObj.GenerateDeleteSQLTextAndParam<TModel>(out sqlText, ref dbParams, sqlWhere, pkValues);
        }

        /// <summary>
        /// 生成查询主键是否存在SQL
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="pkeyValue"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="sqlText"></param>
        protected internal virtual void GenerateIsExistSQLText<TModel>(object pkeyValue, string fieldName, object fieldValue,
            string sqlWhere, ref Dictionary<string, object> dbParams, out string sqlText)
            where TModel : ModelBase, new()
        {
            // IsExist sends this text to GetScalar and treats any number above zero as a match, so
            // the text must yield a single numeric value.
            BuildSQLTextObj.GenerateIsExistSQLText<TModel>(pkeyValue, fieldName, fieldValue, sqlWhere, ref dbParams, out sqlText);
        }

        /// <summary>
        /// 生成Count语句
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="sqlText"></param>
        protected internal virtual void GenerateCountSQLTextAndParam<TModel>(string sqlWhere, Dictionary<string, object> dbParams, out string sqlText)
            where TModel : ModelBase, new()
        {
            // GetRecordCount reads the scalar of this text as a row count. The paged methods then
            // feed that count back into the page SQL built with the same condition.
            BuildSQLTextObj.GenerateCountSQLTextAndParam<TModel>(sqlWhere, dbParams, out sqlText);
        }

        /// <summary>
        /// 生成查询语句
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="sqlText"></param>
        /// <param name="selectFields"></param>
        protected internal virtual void GenerateSearchSQLTextAndParam<TModel>(string sqlWhere, Dictionary<string, object> dbParams,
            out string sqlText, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            // Shared by GetDataTable and GetDataReader. The same dictionary is later bound to the
            // text this produces, so placeholders in sqlWhere must match its keys.
            BuildSQLTextObj.GenerateSearchSQLTextAndParam<TModel>(sqlWhere, dbParams, out sqlText, selectFields);
        }

        /// <summary>
        /// 生成查询部分数据的SQL语句(订单排序默认为主键)
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="topCount"></param>
        /// <param name="sqlText"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="selectFields"></param>
        protected internal virtual void GenerateTopCountSQLText<TModel>(int topCount,
            string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, out string sqlText, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            // The caller's orderByStr goes through unchanged. GetObjectByField, for example,
            // passes a complete " order by field" fragment with the keyword included.
            BuildSQLTextObj.GenerateTopCountSQLText<TModel>(topCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
        }

        /// <summary>
        /// 生成查询分页数据的SQL语句(订单排序默认为主键)
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="onePageCount"></param>
        /// <param name="pageNo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sqlText"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="selectFields"></param>
        protected internal virtual void GeneratePageSQLTextAndParam<TModel>(int onePageCount, int pageNo, int recordCount,
            string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, out string sqlText, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            // recordCount is the total that GetRecordCount has just computed with the same
            // condition and parameters, so the page text depends on that earlier query.
            BuildSQLTextObj.GeneratePageSQLTextAndParam<TModel>(onePageCount, pageNo, recordCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
        }

        #endregion

        #region 通用操作SQL

        /// <summary>
        /// Returns null, not an empty array, for a null or empty dictionary, and the DBHelper calls
        /// receive that null. Otherwise it yields one provider parameter per entry, in the
        /// dictionary's enumeration order.
        /// </summary>
        protected virtual DbParameter[] GetDbParam(Dictionary<string, object> dbParamsDict)
        {
            if (dbParamsDict == null || dbParamsDict.Keys.Count == 0)
                return null;

            List<DbParameter> dbParList = new List<DbParameter>();
            string key;
            foreach (string sKey in dbParamsDict.Keys)
            {
                key = sKey;
                if (sKey.Trim().Substring(0, 1) != ParamSignStr)
                {
                    key = ParamSignStr + key;
                }
                // The parameter name is the dictionary key exactly as written. GetModel therefore
                // stores its key with the prefix already attached.
                dbParList.Add(GetDbParam(sKey, dbParamsDict[sKey]));
            }

            return dbParList.ToArray();
        }

        /// <summary>
        /// 开启事务
        /// </summary>
        public void TransStart()
        {
            // Transaction state lives in whatever DBHelper returns. The MySQL subclass caches one
            // helper per DAL object, so the start, the statements in between and the commit or
            // rollback all go through it.
            this.DBHelper.TransStart();
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void TransCommit()
        {
            // Ends the transaction opened by TransStart on the same helper.
            this.DBHelper.TransCommit();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void TransRollback()
        {
            // Discards the work done since TransStart on the same helper.
            this.DBHelper.TransRollback();
        }

        /// <summary>
        /// Throws a FrameworkException that names the model's table when the model array is null or
        /// empty; any non-empty input returns with no effect.
        /// </summary>
        protected void ThrowModelIsNullException<TModel>(params TModel[] models) where TModel : ModelBase, new()
        {
            if (models == null || models.Length == 0)
            {

                string errMsg = string.Format("在 {0} 对象中执行增加时失败,实体model为空!", this.BuildSQLTextObj.GetTableName<TModel>());
                throw new FrameworkException(errMsg);
            }
        }

        /// <summary>
        /// 通过SQL文本执行一个命令
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual int ExecuteBySQL(string sqlText, Dictionary<string, object> dbParams)
        {
            // A null or empty dictionary becomes a null parameter array before execution.
            DbParameter[] dbParamsForObj = this.GetDbParam(dbParams);
            // The helper's affected-row count is returned unchanged, so Add, Update and both
            // Delete overloads all report this figure.
            int execCount = this.DBHelper.ExecNonQuery(sqlText, dbParamsForObj);
            return execCount;
        }

        /// <summary>
        /// 执行插入语句
        /// </summary>
        /// <typeparam name="TModel">操作的实体</typeparam>
        /// <param name="ignoreFields">忽略操作的字段</param>
        /// <param name="models">实体列表</param>
        /// <returns></returns>
        public virtual int Add<TModel>(string[] ignoreFields, params TModel[] models) where TModel : ModelBase, new()
        {
            // Empty input returns -1 before any SQL is generated. So -1 means no statement was
            // sent, which differs from 0 rows affected.
            if (models == null || models.Length == 0)
            {
                return -1;
            }

            string sqlText;
            Dictionary<string, object> dbParams;
            // ignoreFields go to the builder, which leaves those columns out of the insert; the
            // parameter dictionary is created there, not by the caller.
            this.GenerateInsertSQLTextAndParam<TModel>(out sqlText, out dbParams, ignoreFields, models);
            int retCount = this.ExecuteBySQL(sqlText, dbParams);
            return retCount;
        }

        /// <summary>
        /// 按条件批量修改记录
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="fields"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="models"></param>
        /// <returns></returns>
        public virtual int Update<TModel>(string[] fields, string sqlWhere, Dictionary<string, object> dbParams, params TModel[] models)
            where TModel : ModelBase, new()
        {
            // Same convention as Add: with no models, no statement is run and the result is -1.
            if (models == null || models.Length == 0)
            {
                return -1;
            }

            string sqlText;
            // After this call, dbParams holds whatever the builder left in it, and that is the set
            // bound to the statement.
            this.GenerateUpdateSQLTextAndParam<TModel>(out sqlText, ref dbParams, sqlWhere, fields, models);

            int execRecordCount = this.ExecuteBySQL(sqlText, dbParams);
            return execRecordCount;
        }

        /// <summary>
        /// 修改数据(忽略指定字段)
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="ignoreFields">忽略字段列表</param>
        /// <param name="sqlWhere">修改的条件</param>
        /// <param name="dbParams">修改的条件参数</param>
        /// <param name="models">修改的实体列表</param>
        /// <returns></returns>
        public virtual int UpdateByIgnoreField<TModel>(string[] ignoreFields, string sqlWhere, Dictionary<string, object> dbParams,
            params TModel[] models)
            where TModel : ModelBase, new()
        {
            //取出所有字段列表
            string[] allFields = BuildSQLTextObj.GetAllFields<TModel>();
            //过滤掉忽略字段
            string[] retFields = BuildSQLTextObj.RemoveFields(allFields, ignoreFields);

            // The filtered list becomes the explicit field list for Update. An empty or null model
            // array therefore still yields -1 from Update's own check.
            return this.Update<TModel>(retFields, sqlWhere, dbParams, models);
        }

        /// <summary>
        /// 执行删除语句(通过主键删除)
        /// </summary>
        /// <param name="pkValues">主键值列表</param>
        /// <returns></returns>
        public virtual int Delete<TModel>(params object[] pkValues)
            where TModel : ModelBase, new()
        {

            // A null key array is rejected with DbDataException before any SQL is generated.
            if (pkValues == null || pkValues.Length < 0)
            {
                throw new DbDataException("删除操作时主键为空!");
            }

            string sqlText;
            // Starts as null; the builder supplies the key parameters through the ref argument.
            Dictionary<string, object> dbParams = null;
            // sqlWhere is null, so only the key values decide which rows the statement targets.
            this.GenerateDeleteSQLTextAndParam<TModel>(out sqlText, ref dbParams, null, pkValues);
            int execCount = this.ExecuteBySQL(sqlText, dbParams);
            return execCount;
        }

        /// <summary>
        /// 执行删除语句(按条件删除)
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual int Delete<TModel>(string sqlWhere, Dictionary<string, object> dbParams)
            where TModel : ModelBase, new()
        {
            string sqlText;
            // pkValues is null here, the mirror image of the key overload, so the condition text
            // and the caller's parameters alone select the rows.
            this.GenerateDeleteSQLTextAndParam<TModel>(out sqlText, ref dbParams, sqlWhere, null);
            int execCount = this.ExecuteBySQL(sqlText, dbParams);
            return execCount;
        }

        /// <summary>
        /// 判断条件在数据库中是否存在(sqlWhere或是参数可传一中)
        /// 如果sqlWhere为空，则用参数生成sqlWhere
        /// 否则用sqlWhere及dbParams
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="pkeyValue"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual bool IsExist<TModel>(object pkeyValue, string fieldName, object fieldValue, string sqlWhere, Dictionary<string, object> dbParams)
            where TModel : ModelBase, new()
        {
            string sqlText;
            // The builder may replace or extend dbParams, so the parameters bound below are the
            // ones it returns, not necessarily the caller's original dictionary.
            GenerateIsExistSQLText<TModel>(pkeyValue, fieldName, fieldValue, sqlWhere, ref dbParams, out sqlText);


            DbParameter[] dbParamsForObj = this.GetDbParam(dbParams);
            object retObj = DBHelper.GetScalar(sqlText, dbParamsForObj);
            // Convert.ToInt32 turns a null scalar into 0, so a query that returns no value reads
            // as not existing. A scalar of 3 gives true; 0 gives false.
            int rInt = Convert.ToInt32(retObj);
            return rInt > 0 ? true : false;
        }

        /// <summary>
        /// 取出指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <param name="pkValue"></param>
        /// <returns></returns>
        public virtual object GetObjectByField<T>(string fieldName, object pkValue) where T : ModelBase, new()
        {
            // Builds the query by hand instead of through the builder. With prefix "?", table
            // Users and key Id, the text is "Select Name From Users Where Id=?Id ".
            StringBuilder sb = new StringBuilder();
            string tableName = BuildSQLTextObj.GetTableName<T>();
            string pKey = BuildSQLTextObj.GetPrimaryKeyName<T>();

            sb.AppendFormat("Select {0} From {1}", fieldName, tableName);
            sb.AppendFormat(" Where {0}={1}{0} ", pKey, ParamSignStr);

            Dictionary<string, object> dbDict = new Dictionary<string, object>();
            // The key is stored without the prefix and goes on, as written, as the parameter name.
            dbDict.Add(pKey, pkValue);

            DbParameter[] dbParamsForObj = this.GetDbParam(dbDict);
            // The scalar comes back as-is, with no conversion to the field's type.
            object retObj = DBHelper.GetScalar(sb.ToString(), dbParamsForObj);
            return retObj;
        }

        /// <summary>
        /// 取出指定字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual object GetObjectByField<T>(string fieldName, string sqlWhere, Dictionary<string, object> dbParams)
            where T : ModelBase, new()
        {
            // Takes the first row, ordered by fieldName, the only selected column, and returns
            // null when no row matches.
            DataTable dt = this.GetDataTableTopCount<T>(1, sqlWhere, dbParams, " order by " + fieldName, fieldName);
            // A null table or no matching row yields null. A matching row whose field holds a
            // database NULL yields DBNull.Value instead.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0][fieldName];
            }
            return null;
        }

        #endregion

        #region Get系列操作

        /// <summary>
        /// 获取指定条件的实体
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual TModel GetModel<TModel>(object id) where TModel : ModelBase, new()
        {
            // The clause includes the "where" keyword and goes to GetList as its sqlWhere. With
            // prefix "?" and key Id, it reads "where Id=?Id".
            StringBuilder sqlWhere = new StringBuilder();
            string pKey = BuildSQLTextObj.GetPrimaryKeyName<TModel>();

            sqlWhere.AppendFormat("where {0}={1}{0}", pKey, ParamSignStr);
            Dictionary<string, object> dbDict = new Dictionary<string, object>();
            // Here the key carries the prefix, so the parameter name equals the placeholder text
            // in the clause.
            dbDict.Add(ParamSignStr + pKey, id);

            List<TModel> eList = this.GetList<TModel>(sqlWhere.ToString(), dbDict);
            // GetList returns null when the reader has no rows, so null and an empty list both
            // mean not found.
            if (eList != null && eList.Count > 0)
            {
                return eList[0];
            }
            // TModel derives from the ModelBase class, so default(TModel) is null.
            return default(TModel);
        }

        /// <summary>
        /// 通过sqlWhere获取记录数
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual int GetRecordCount<TModel>(string sqlWhere, Dictionary<string, object> dbParams) where TModel : ModelBase, new()
        {
            string countSQL;
            // The count text reuses the data query's condition and parameters, so the two agree on
            // which rows are counted.
            this.GenerateCountSQLTextAndParam<TModel>(sqlWhere, dbParams, out countSQL);
            DbParameter[] countDbParams = GetDbParam(dbParams);
            object retCountObj = DBHelper.GetScalar(countSQL, countDbParams);
            // A null scalar is treated as zero rows rather than passed to Convert.
            if (retCountObj == null)
                return 0;
            int retCount = Convert.ToInt32(retCountObj);
            return retCount;
        }

        /// <summary>
        /// 通过sqlText得到datatable
        /// </summary>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTableBySQL(string sqlText, Dictionary<string, object> dbParams)
        {
            DbParameter[] dbParamsForObj = this.GetDbParam(dbParams);

            // The table is returned from the helper unchanged; no mapping to models happens here.
            DataTable dataTable = this.DBHelper.GetDataTable(sqlText, dbParamsForObj);
            return dataTable;
        }

        /// <summary>
        /// 通过Sql查询得到DataTable
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTable<TModel>(string sqlWhere, Dictionary<string, object> dbParams, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            string sqlText;
            GenerateSearchSQLTextAndParam<TModel>(sqlWhere, dbParams, out sqlText, selectFields);
            // The dictionary passed to the generator is bound unchanged to the resulting text.
            return GetDataTableBySQL(sqlText, dbParams);
        }

        /// <summary>
        /// 通过Sql分页查询得到DataTable
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="onePageCount"></param>
        /// <param name="pageNo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTableByPage<TModel>(int onePageCount, int pageNo, out int recordCount,
            string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            // Counting comes first because the page SQL takes the total as an input. The out value
            // gives the caller the same total the page text was built from.
            recordCount = GetRecordCount<TModel>(sqlWhere, dbParams);
            string sqlText;
            this.GeneratePageSQLTextAndParam<TModel>(onePageCount, pageNo, recordCount,
                sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
            // The same dictionary serves both the count and the page query, so both see identical
            // parameter values.
            return GetDataTableBySQL(sqlText, dbParams);
        }

        /// <summary>
        /// 通过Sql查询得到前几条记录的DataTable
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="topCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTableTopCount<TModel>(int topCount,
            string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            string sqlText;
            GenerateTopCountSQLText<TModel>(topCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
            // The caller's dictionary is bound unchanged to the top-count text.
            return GetDataTableBySQL(sqlText, dbParams);
        }

        /// <summary>
        /// 通过SQL查询得到DbDataReader
        /// </summary>
        /// <param name="sqlText"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual DbDataReader GetDataReaderBySQL(string sqlText, Dictionary<string, object> dbParams)
        {
            DbParameter[] dbParamsForObj = this.GetDbParam(dbParams);

            // The reader is returned still open. GetListByDataReader disposes the readers it
            // receives; direct callers of this method must dispose theirs.
            DbDataReader dbReader = this.DBHelper.GetDataReader(sqlText, dbParamsForObj);
            return dbReader;
        }

        /// <summary>
        /// 得到DbDataReader
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual DbDataReader GetDataReader<TModel>(string sqlWhere, Dictionary<string, object> dbParams, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            string sqlText;
            GenerateSearchSQLTextAndParam<TModel>(sqlWhere, dbParams, out sqlText, selectFields);
            return GetDataReaderBySQL(sqlText, dbParams);
        }

        /// <summary>
        /// Runs the same count-then-page sequence as GetDataTableByPage, but in this signature
        /// orderByStr comes before sqlWhere.
        /// </summary>
        public virtual DbDataReader GetDataReaderByPage<TModel>(int onePageCount, int pageNo, out int recordCount,
            string orderByStr, string sqlWhere, Dictionary<string, object> dbParams, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            recordCount = GetRecordCount<TModel>(sqlWhere, dbParams);
            string sqlText;
            this.GeneratePageSQLTextAndParam<TModel>(onePageCount, pageNo, recordCount,
                sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
            return GetDataReaderBySQL(sqlText, dbParams);
        }

        /// <summary>
        /// Returns an open reader over the first topCount rows; its disposal is the caller's job
        /// unless it is passed to GetListByDataReader.
        /// </summary>
        public virtual DbDataReader GetDataReaderTopCount<TModel>(int topCount,
           string sqlWhere, Dictionary<string, object> dbParams, string orderByStr, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            string sqlText;
            GenerateTopCountSQLText<TModel>(topCount, sqlWhere, dbParams, orderByStr, out sqlText, selectFields);
            return GetDataReaderBySQL(sqlText, dbParams);
        }

        /// <summary>
        /// 将读出来的数据以List方式返回
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="dbReader"></param>
        /// <returns></returns>
        protected virtual List<TModel> GetListByDataReader<TModel>(DbDataReader dbReader) where TModel : ModelBase, new()
        {
            // A null reader yields null, and so does a reader with no rows; callers get an empty
            // list only when rows exist. Every path after the null check disposes the reader.
            if (dbReader == null)
                return null;
            List<TModel> resultList = new List<TModel>();

            using (dbReader)
            {
                if (dbReader.HasRows)
                {
                    //得到reader中的类型
                    DataTable dtSchema = dbReader.GetSchemaTable();
                    while (dbReader.Read())
                    {
                        // A new model is created for each row, so no values carry over from one
                        // row to the next.
                        TModel entity = Activator.CreateInstance<TModel>();

                        Type entityType = entity.GetType();
                        // Properties are read per row by reflection on the runtime type, which
                        // includes public properties declared on derived model types.
                        PropertyInfo[] properties = entityType.GetProperties();
                        if (properties == null || properties.Length == 0)
                        {
                            // A model with no public properties ends the loop at once, so the
                            // result is an empty list even though the reader has rows.
                            break;
                        }
                        object oValue;
                        string colFieldType;
                        DataRow[] columnSchemaRows;
                        string columnName;
                        foreach (PropertyInfo pi in properties)
                        {
                            if (!pi.CanWrite)
                            {
                                // Read-only properties are skipped even when a column of the same
                                // name exists.
                                continue;
                            }
                            columnName = pi.Name;
                            // Properties are matched to columns by name through a DataTable filter
                            // on the schema's ColumnName. A property with no such column keeps its
                            // default value, so selecting fewer columns leaves the other
                            // properties unset.
                            columnSchemaRows = dtSchema.Select(string.Format("ColumnName='{0}'", columnName));
                            if (columnSchemaRows.Length == 0)
                            {
                                continue;
                            }

                            oValue = dbReader[columnName];
                            // null, DBNull and values whose text is empty after trimming leave the
                            // property at its default. For example, a column holding "   " is
                            // skipped.
                            if (oValue != null && oValue != DBNull.Value && oValue.ToString().Trim() != string.Empty)
                            {
                                // Conversion runs only when the value's runtime type differs from
                                // the declared property type. An int? property always differs from
                                // a boxed int, so its value is converted to the underlying Int32.
                                if (oValue.GetType() != pi.PropertyType)
                                {
                                    Type propType = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                                    colFieldType = propType.Name.ToUpper();
                                    switch (colFieldType)
                                    {
                                        case "GUID":

                                            // Guid properties are parsed from the value's string
                                            // form, since Convert.ChangeType cannot produce a
                                            // Guid.
                                            oValue = new Guid(oValue.ToString());

                                            break;
                                        default:
                                            // A nullable property takes its underlying type;
                                            // Convert.ChangeType throws on bad text.
                                            oValue = Convert.ChangeType(oValue, propType);
                                            break;
                                    }
                                }
                                // Only values that passed the null/empty check and any needed
                                // conversion are assigned here.
                                pi.SetValue(entity, oValue, null);
                            }
                        }
                        resultList.Add(entity);
                    }
                }
                else
                {
                    return null;
                }
                // Returned inside the using block, so the reader is disposed after the whole list
                // has been built.
                return resultList;
            }
        }

        /// <summary>
        /// 通过Sql查询得到泛型列表
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual List<TModel> GetList<TModel>(string sqlWhere, Dictionary<string, object> dbParams) where TModel : ModelBase, new()
        {
            // Each list method has its own lock object. Concurrent calls to the same method on one
            // DAL instance run one at a time, while different list methods can overlap.
            lock (_ListLockerObj1)
            {
                // Passes null for selectFields. The reader is consumed and disposed by
                // GetListByDataReader before the lock is released.
                DbDataReader dbReader = this.GetDataReader<TModel>(sqlWhere, dbParams, null);
                List<TModel> returnlist = GetListByDataReader<TModel>(dbReader);
                return returnlist;
            }
        }

        /// <summary>
        /// 通过Sql分页查询得到泛型列表
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="onePageCount"></param>
        /// <param name="pageNo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        public virtual List<TModel> GetListByPage<TModel>(int onePageCount, int pageNo, out int recordCount, string orderByStr,
            string sqlWhere, Dictionary<string, object> dbParams, params string[] selectFields)
            where TModel : ModelBase, new()
        {
            // The record count, the page query and the row mapping all run under this method's
            // lock.
            lock (_ListLockerObj2)
            {
                DbDataReader dbReader = this.GetDataReaderByPage<TModel>(onePageCount, pageNo, out recordCount,
                orderByStr, sqlWhere, dbParams, selectFields);
                List<TModel> returnlist = GetListByDataReader<TModel>(dbReader);
                return returnlist;
            }
        }

        /// <summary>
        /// 得到Top数据
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="topCount"></param>
        /// <param name="sqlWhere"></param>
        /// <param name="dbParams"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        public virtual List<TModel> GetListTopCount<TModel>(int topCount, string sqlWhere, Dictionary<string, object> dbParams,
            string orderByStr, params string[] selectFields) where TModel : ModelBase, new()
        {
            // Guarded by the third lock object, so top-count listings never wait on GetList or
            // GetListByPage.
            lock (_ListLockerObj3)
            {
                DbDataReader dbReader = this.GetDataReaderTopCount<TModel>(topCount, sqlWhere, dbParams, orderByStr, selectFields);
                List<TModel> returnlist = GetListByDataReader<TModel>(dbReader);
                return returnlist;
            }
        }

        #endregion

        #region 存储过程

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procObj"></param>
        /// <returns></returns>
        public virtual int ExecProcedureGetNon(ProcedureObjBase procObj)
        {
            // The procedure object supplies its command text through ToString and its input values
            // as a dictionary. SetOutParam may replace the array through ref to add output
            // parameters, so it must run before execution.
            string cmdText = procObj.ToString();
            Dictionary<string, object> paramValues = procObj.GetProcParamObj();
            DbParameter[] dbParams = this.GetDbParam(paramValues);
            procObj.SetOutParam(ref dbParams);
            int nonCount = DBHelper.ExecNonQuery(cmdText, CommandType.StoredProcedure, dbParams);
            // After execution, output parameter values are copied back into procObj, so callers
            // read outputs from that object, not from the return value.
            procObj.SetOutParamValue(dbParams);
            return nonCount;
        }

        public virtual DataTable ExecProcedureGetDataTable(ProcedureObjBase procObj)
        {
            string cmdText = procObj.ToString();
            Dictionary<string, object> paramValues = procObj.GetProcParamObj();
            DbParameter[] dbParams = this.GetDbParam(paramValues);
            procObj.SetOutParam(ref dbParams);
            // Same order as ExecProcedureGetNon: add output parameters, run the procedure, then
            // copy the outputs back after the table is filled.
            DataTable resultDt = DBHelper.GetDataTable(cmdText, CommandType.StoredProcedure, dbParams);
            procObj.SetOutParamValue(dbParams);
            return resultDt;
        }

        public virtual object ExecProcedureGetObj(ProcedureObjBase procObj)
        {
            string cmdText = procObj.ToString();
            Dictionary<string, object> paramValues = procObj.GetProcParamObj();
            DbParameter[] dbParams = this.GetDbParam(paramValues);
            procObj.SetOutParam(ref dbParams);
            // Same order again: the scalar is returned, and output parameters are copied back into
            // procObj first.
            object resultObj = DBHelper.GetScalar(cmdText, CommandType.StoredProcedure, dbParams);
            procObj.SetOutParamValue(dbParams);
            return resultObj;
        }

        #endregion

        #region 抽象方法

        /// <summary>
        /// 取当前数据库的时间
        /// </summary>
        /// <returns></returns>
        public abstract DateTime GetNowTime();

        /// <summary>
        /// 参数名的标识符号 如@
        /// </summary>
        public abstract string ParamSignStr { get; }

        /// <summary>
        /// 初始化
        /// </summary>
        public DalBase()
        {
            // This runs before any subclass constructor body, so ParamSignStr and BuildSQLTextObj
            // must work without state set there. The MySQL subclass returns a constant and creates
            // its generator on demand.
            BuildSQLTextObj.ParamSignStr = ParamSignStr;
        }

        /// <summary>
        /// 得到生成编码的对象
        /// </summary>
        /// <returns></returns>
        public abstract BuildCode CreateBuildCode();

        #endregion

        #region 私有变量

        /// <summary>
        /// Lock objects for GetList, GetListByPage and GetListTopCount respectively. They are per
        /// instance, so separate DAL objects never block each other.
        /// </summary>
        private object _ListLockerObj1 = new object();
        private object _ListLockerObj2 = new object();
        private object _ListLockerObj3 = new object();

        #endregion
    }
}
