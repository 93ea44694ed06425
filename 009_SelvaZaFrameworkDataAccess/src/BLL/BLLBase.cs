/*
 * Forms the common business-layer base: each public operation forwards to a DalBase held in _DAL.
 * That DalBase is either handed in, built by DALFactory from a database type and connection
 * string, or left null for a subclass to assign. ISearch objects carry condition text and named
 * parameters, and GetSqlWhereParam flattens them into a StringBuilder and dictionary for DAL calls
 * that take raw text. Query methods clone the caller's search, pass the copy through the
 * overridable SearchHandle hook, and then pick a paged, unpaged or top-N DAL call; the paged calls
 * write the total count back to the caller's object. Transactions and stored procedures go through
 * the same _DAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using SelvaZa.Framework.DataAccess.DbHelper;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Models.ProcedureModel;
using SelvaZa.Framework.DataAccess.BuildCodes;
using System.Data.Common;

namespace SelvaZa.Framework.DataAccess.BLL
{
    /// <summary>
    /// 所有业务处理类都需要继承的基类
    /// </summary>
    public abstract class BLLBase
    {
        /// <summary>
        /// 数据层对象
        /// </summary>
        protected internal DAL.DalBase _DAL;

        #region 构造函数
        /// <summary>
        /// 构造函数1
        /// </summary>
        public BLLBase()
        {

        }
        /// <summary>
        /// 构造函数2
        /// </summary>
        public BLLBase(DAL.DalBase dal)
        {
            _DAL = dal;
        }
        /// <summary>
        /// 构造函数3
        /// </summary>
        public BLLBase(DatabaseTypeEnum dbType, string connStr)
        {
            _DAL = DALFactory.CreateDal(dbType, connStr);
        }

        #endregion

        /// <summary>
        /// 获取数据层操作类对象
        /// </summary>
        public DAL.DalBase DALObj
        {
            get
            {
                return _DAL;
            }
        }


        /// <summary>
        /// 创建构造码
        /// </summary>
        /// <returns>构造码类</returns>
        public BuildCode CreateBuildCode()
        {
            return _DAL.CreateBuildCode();
        }

        /// <summary>
        /// 获取Sqlwhere和参数
        /// </summary>
        /// <param name="sqlWhere">输出Sql</param>
        /// <param name="paramDict">输出参数</param>
        /// <param name="wh">条件</param>
        /// <param name="isUseOrder">条件 是否Where 语句 还是order by语句</param>
        protected void GetSqlWhereParam(ref StringBuilder sqlWhere, ref Dictionary<string, object> paramDict, ISearch wh, bool isUseOrder)
        {
            // Both outputs are created when null. Callers that start with null still get usable
            // objects and can call ToString() on sqlWhere, which yields an empty string when wh is
            // null.
            if (sqlWhere == null) sqlWhere = new StringBuilder();
            if (paramDict == null) paramDict = new Dictionary<string, object>();

            // A null condition contributes no text and no parameters.
            if (wh == null) return;
            // With isUseOrder true, Append(object) writes wh.ToString(), the search's own full
            // text; otherwise only WhereTextStr is appended. Every caller in this class passes
            // false.
            if (isUseOrder)
            {
                sqlWhere.Append(wh);
            }
            else
            {
                sqlWhere.Append(wh.WhereTextStr);
            }
            // Parameters are merged with Dictionary.Add, so a name already present in paramDict
            // throws ArgumentException. The callers here always start from a fresh dictionary.
            foreach (string pk in wh.ParamDict.Keys)
            {
                paramDict.Add(pk, wh.ParamDict[pk]);
            }
        }

        #region 获取数据库当前时间

        /// <summary>
        /// 获取数据库当前时间
        /// </summary>
        /// <returns>数据库当前时间</returns>
        public DateTime GetCurrentTime()
        {
            return _DAL.GetNowTime();
        }
        #endregion

        #region ISearch操作
        /// <summary>
        /// 创建一个查询条件类
        /// </summary>
        /// <returns></returns>
        public ISearch CreateSearch()
        {
            return _DAL.CreateISearch();
        }

        #endregion

        #region 事务处理
        /// <summary>
        /// 事务开启
        /// </summary>
        public void TransStart()
        {
            // Begins a transaction on _DAL; pair every start with TransCommit or TransRollback on
            // this same object.
            _DAL.TransStart();
        }

        /// <summary>
        /// 事务提交
        /// </summary>
        public void TransCommit()
        {
            _DAL.TransCommit();
        }
        /// <summary>
        /// 事务回滚
        /// </summary>
        public void TransRollback()
        {
            _DAL.TransRollback();
        }
        #endregion


        #region 按SQL批量增删改
        /// <summary>
        /// 按SQL批量增删改
        /// </summary>
        /// <param name="search"></param>
        /// <returns>受影响行数</returns>
        public virtual int ExecuteBySQL(ISearch search)
        {
            // Sends the search's WhereText to the DAL as the statement itself, without cloning and
            // without SearchHandle, so search must not be null.
            StringBuilder sqlWhere = search.WhereText;
            Dictionary<string, object> dbParams = search.ParamDict;
            return _DAL.ExecuteBySQL(sqlWhere.ToString(), dbParams);
        }
        #endregion

        #region Add
        /// <summary>
        /// 增加之前处理
        /// </summary>
        /// <param name="model">实体类</param>
        protected virtual void AddBeforeHandle<TModel>(ref TModel model)
            where TModel : ModelBase, new()
        { }
        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="ignoreFields">忽略的字段</param>
        /// <returns>受影响行数</returns>
        public virtual int Add<TModel>(TModel model, params string[] ignoreFields)
            where TModel : ModelBase, new()
        {
            // The hook takes the model by ref, so an override can alter it or replace it with
            // another instance before it is inserted.
            AddBeforeHandle(ref model);

            int iRev = _DAL.Add<TModel>(ignoreFields, model);
            return iRev;
        }
        /// <summary>
        /// 批量增加基础操作
        /// 注:数据必需保持一致
        /// </summary>
        /// <param name="models">要增加的数集</param>
        /// <param name="ignoreFields">要忽略的字段</param>
        /// <returns>受影响行数</returns>
        public virtual int Add<TModel>(List<TModel> models, params string[] ignoreFields)
            where TModel : ModelBase, new()
        {
            // Unlike the single-model overload, this one skips AddBeforeHandle and hands all
            // models to the DAL as one array.
            int iRev = _DAL.Add<TModel>(ignoreFields, models.ToArray());
            return iRev;
        }
        #endregion

        #region Update
        /// <summary>
        /// 修改记录基础操作
        /// </summary>
        /// <param name="models">实体数据,必需带主健</param>
        /// <param name="fields">要修改的字段，为空则修改全部字段</param>
        /// <returns>受影响行数</returns>
        protected virtual int Update<TModel>(string[] fields, string sqlWhere, Dictionary<string, object> dbParams, params TModel[] models)
            where TModel : ModelBase, new()
        {
            // Every public Update overload ends here, so overriding this one method changes how
            // all updates are executed.
            int iRev = _DAL.Update(fields, sqlWhere, dbParams, models);
            return iRev;
        }

        /// <summary>
        /// 修改记录基础操作
        /// </summary>
        /// <param name="models">实体数据,必需带主健</param>
        /// <param name="fields">要修改的字段，为空则修改全部字段</param>
        /// <returns>受影响行数</returns>
        public int Update<TModel>(TModel models, params string[] fields)
            where TModel : ModelBase, new()
        {
            // Passes no extra condition: empty where text and a null parameter dictionary.
            return Update<TModel>(fields, string.Empty, null, models);
        }

        /// <summary>
        /// 修改记录基础操作
        /// </summary>
        /// <param name="models">实体数据,必需带主健</param>
        /// <param name="fields">要修改的字段，为空则修改全部字段</param>
        /// <returns>受影响行数</returns>
        public int Update<TModel>(List<TModel> models, params string[] fields)
            where TModel : ModelBase, new()
        {
            return Update<TModel>(fields, string.Empty, null, models.ToArray());
        }



        /// <summary>
        /// 按条件直接修改某个字段
        /// </summary>
        /// <param name="models">必需带主健</param>
        /// <param name="dbWhereModel">条件</param>
        /// <param name="fields">要修改的字段</param>
        /// <returns>受影响行数</returns>
        public int Update<TModel>(TModel models, ISearch dbWhereModel, params string[] fields)
            where TModel : ModelBase, new()
        {
            StringBuilder sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            // With a null dbWhereModel this produces an empty condition and an empty dictionary,
            // so no extra condition is applied.
            GetSqlWhereParam(ref sqlWhere, ref dbParams, dbWhereModel, false);

            return Update<TModel>(fields, sqlWhere.ToString(), dbParams, models);
        }
        #endregion

        /// <summary>
        /// 删除记录操作,如果要批量修改,可以循环调用,使用事务控制
        /// </summary>
        /// <param name="pkValues">主键</param>
        /// <returns>受影响行数</returns>
        public virtual int Delete<TModel>(params object[] pkValues)
            where TModel : ModelBase, new()
        {
            return _DAL.Delete<TModel>(pkValues);
        }

        /// <summary>
        /// 按条件删除记录操作,如果要批量修改,可以循环调用,使用事务控制
        /// </summary>
        /// <param name="wh">条件</param>
        /// <returns>受影响行数</returns>
        public virtual int Delete<TModel>(ISearch wh)
            where TModel : ModelBase, new()
        {
            StringBuilder sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            // Flattens wh into condition text and parameters; a null wh gives an empty condition
            // string.
            GetSqlWhereParam(ref sqlWhere, ref dbParams, wh, false);

            return _DAL.Delete<TModel>(sqlWhere.ToString(), dbParams);
        }

        #region 判断某个值是否存在-IsExist
        /// <summary>
        /// 判断某个值是否存在
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <param name="fieldValue">字段值</param>
        /// <returns></returns>
        public bool IsExist<TModel>(string fieldName, object fieldValue)
            where TModel : ModelBase, new()
        {
            // Checks one field/value pair, leaving the condition-text and parameter arguments
            // empty.
            return _DAL.IsExist<TModel>(null, fieldName, fieldValue, string.Empty, null);
        }
        /// <summary>
        /// 按条件判断记录是否存在
        /// </summary>
        /// <param name="searchObj">查询</param>
        /// <returns>是否存在符合条件的记录</returns>
        public bool IsExist<TModel>(ISearch searchObj)
            where TModel : ModelBase, new()
        {
            StringBuilder sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            GetSqlWhereParam(ref sqlWhere, ref dbParams, searchObj, false);

            // Here the field/value pair is empty, and the flattened condition drives the check
            // instead.
            return _DAL.IsExist<TModel>(null, string.Empty, null, sqlWhere.ToString(), dbParams);
        }

        #endregion

        #region 按条件查询与按Key查询,执行结果的第一行第一列

        /// <summary>
        /// 按条件查询SQL语句,返回执行结果的第一行第一列对应的值
        /// </summary>
        /// <param name="searchObj">查询sql</param>
        /// <returns>执行结果的第一行第一列数据</returns>
        public virtual object GetObject(ISearch searchObj)
        {
            // Goes through GetDataTable(ISearch), which sends the search's WhereText as the SQL
            // text. A result with 0 rows, or with no columns, makes this return null rather than
            // throw.
            DataTable dt = this.GetDataTable(searchObj);
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0)
                return dt.Rows[0][0];
            return null;
        }

        /// <summary>
        /// 按主键查询,返回数据表的第一列对应的值
        /// </summary>
        /// <param name="pkValue">主键的值</param>
        /// <returns>数据表第一行第一列的值</returns>
        public virtual object GetObjectByField<TModel>(string fieldName, object pkValue)
            where TModel : ModelBase, new()
        {
            return _DAL.GetObjectByField<TModel>(fieldName, pkValue);
        }

        /// <summary>
        /// 按条件查询,返回数据表的第一列对应的值
        /// </summary>
        /// <param name="fieldName">要返回对象的字段名或别名</param>
        /// <param name="dbWhere">条件</param>
        /// <returns>数据表第一行第一列的值</returns>
        public virtual object GetObjectByField<TModel>(string fieldName, ISearch dbWhere)
            where TModel : ModelBase, new()
        {
            StringBuilder sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            GetSqlWhereParam(ref sqlWhere, ref dbParams, dbWhere, false);

            object obj = _DAL.GetObjectByField<TModel>(fieldName, sqlWhere.ToString(), dbParams);

            return obj;
        }
        #endregion

        #region 按主键查询,返回类对性
        /// <summary>
        /// 按主键查询,返回类对性
        /// </summary>
        /// <param name="id">主键的值</param>
        /// <returns>该主键的类</returns>
        public virtual TModel GetModel<TModel>(object id)
            where TModel : ModelBase, new()
        {
            return _DAL.GetModel<TModel>(id);
        }
        #endregion

        #region GetRecordCount 获取记录数
        /// <summary>
        /// 按条件查询条数
        /// </summary>
        /// <param name="sqlWhere">查询sql语句</param>
        /// <param name="dbParams">要带入的参数</param>
        /// <returns>符合条件的条数</returns>
        protected virtual int GetRecordCount<TModel>(string sqlWhere, Dictionary<string, object> dbParams)
            where TModel : ModelBase, new()
        {
            // Both public GetRecordCount overloads route through this protected virtual method, so
            // a subclass can change counting in one place.
            return _DAL.GetRecordCount<TModel>(sqlWhere, dbParams);
        }

        /// <summary>
        /// 按所查询的对象获取记录数
        /// </summary>
        /// <returns>符合条件的条数</returns>
        public int GetRecordCount<TModel>()
            where TModel : ModelBase, new()
        {
            // Counts with an empty condition and null parameters.
            return GetRecordCount<TModel>(string.Empty, null);
        }
        /// <summary>
        /// 按条件查询条数
        /// </summary>
        /// <param name="whereModel">Where条件</param>
        /// <returns>符合条件的条数</returns>
        public int GetRecordCount<TModel>(ISearch whereModel)
            where TModel : ModelBase, new()
        {
            StringBuilder sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            GetSqlWhereParam(ref sqlWhere, ref dbParams, whereModel, false);

            return GetRecordCount<TModel>(sqlWhere.ToString(), dbParams);
        } 
        #endregion

        #region GetDataTable
        /// <summary>
        /// 查询前的处理
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="wh">输入的查询类</param>
        public virtual void SearchHandle<TModel>(ref ISearch wh)
            where TModel : ModelBase, new()
        { }
        /// <summary>
        /// 按sql进行查询,并返回直接结果
        /// </summary>
        /// <param name="sql">查询sql语句</param>
        /// <param name="dbParams">要带入的参数</param>
        /// <returns>数据对象</returns>
        protected virtual DataTable GetDataTableBySQL(string sql, Dictionary<string, object> dbParams)
        {
            return _DAL.GetDataTableBySQL(sql, dbParams);
        }

        /// <summary>
        /// 按SearchObj拼写SQL
        /// </summary>
        /// <param name="searchObj">查询条件类</param>
        /// <returns>数据对象</returns>
        public virtual DataTable GetDataTable(ISearch searchObj)
        {
            // Unlike GetDataTable<TModel>, uses WhereText as the whole statement with no clone, no
            // SearchHandle and no paging; searchObj must not be null.
            StringBuilder sqlWhere = searchObj.WhereText;
            Dictionary<string, object> dbParams = searchObj.ParamDict;
            DataTable dtRev = GetDataTableBySQL(sqlWhere.ToString(), dbParams);
            return dtRev;
        }
        /// <summary>
        /// 按条件进行查询
        /// </summary>
        /// <typeparam name="TModel">实体类</typeparam>
        /// <param name="searchObj">查询条件类</param>
        /// <returns>DataTable类</returns>
        public virtual DataTable GetDataTable<TModel>(ISearch searchObj)
            where TModel : ModelBase, new()
        {
            // Working on a clone keeps SearchHandle's changes away from the caller's object; only
            // RecordCount is written back to it.
            ISearch dbWhereModel = null;
            if (searchObj != null)
            {
                dbWhereModel = searchObj.Clone();
            }
            //将字段转换为数据库可执行SQL
            SearchHandle<TModel>(ref dbWhereModel);

            DataTable dt = null;
            string sqlWhere = null;
            Dictionary<string, object> dbParams = null;

            if (dbWhereModel == null)
            {
                // SearchHandle may leave the search null, so a fresh search from the DAL takes its
                // place before its properties are read.
                dbWhereModel = this.CreateSearch();
            }

            dbParams = dbWhereModel.ParamDict;
            // Paged branch: the condition and the ordering are sent separately, together with
            // OnePage and PageNo, and the DAL reports a total through recCount.
            if (dbWhereModel.IsUsePage)
            {
                sqlWhere = dbWhereModel.WhereTextStr;
                string sqlOrder = dbWhereModel.OrderByTextStr;

                int recCount = 0;
                dt = _DAL.GetDataTableByPage<TModel>(dbWhereModel.OnePage, dbWhereModel.PageNo, out recCount, sqlWhere, dbParams, sqlOrder);
                // The total goes to the caller's original searchObj, not the clone, so the caller
                // can read it after the call.
                searchObj.RecordCount = recCount;
            }
            else
            {
                // Unpaged branch sends the search's full ToString() text instead of WhereTextStr
                // plus OrderByTextStr.
                sqlWhere = dbWhereModel.ToString();
                dt = _DAL.GetDataTable<TModel>(sqlWhere, dbParams);
            }
            return dt;
        }

        /// <summary>
        /// 查询表中的所有记录,并返回DataTable
        /// </summary>
        /// <returns>返回查询到的DataTable</returns>
        public virtual DataTable GetDataTable<TModel>()
            where TModel : ModelBase, new()
        {
            // Null reaches SearchHandle and is then replaced by a fresh search inside
            // GetDataTable<TModel>.
            return this.GetDataTable<TModel>(null);
        }
        /// <summary>
        /// 按查询条件取前N条
        /// </summary>
        /// <param name="topCount">前N条</param>
        /// <param name="searchObj">查询条件</param>
        /// <returns>数据对象</returns>
        public virtual DataTable GetDataTableTopCount<TModel>(int topCount, ISearch searchObj)
            where TModel : ModelBase, new()
        {
            // Cloned so that SearchHandle cannot change the caller's object.
            ISearch where = null;
            if (searchObj != null)
            {
                where = searchObj.Clone();
            }
            //将字段转换为数据库可执行SQL
            SearchHandle<TModel>(ref where);

            string sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            string sqlOrder = null;
            // If both the caller and SearchHandle give null, then a null condition, parameters and
            // ordering go straight to the DAL. No empty search is created here, unlike
            // GetDataReaderTopCount.
            if (where != null)
            {
                sqlWhere = where.WhereTextStr;
                dbParams = where.ParamDict;
                sqlOrder = where.OrderByTextStr;
            }

            // IsUsePage is not consulted here; topCount is passed as the row count instead.
            DataTable dt = _DAL.GetDataTableTopCount<TModel>(topCount, sqlWhere, dbParams, sqlOrder);
            return dt;
        }
        #endregion

        #region 执行DataReader操作
        /// <summary>
        /// 返回一个DataReader
        /// </summary>
        /// <param name="sql">要执行的Sql</param>
        /// <param name="dbParams">要放的参数</param>
        /// <returns>读操作类</returns>
        protected virtual DbDataReader GetDataReaderBySQL(string sql, Dictionary<string, object> dbParams)
        {
            return _DAL.GetDataReaderBySQL(sql, dbParams);
        }
        /// <summary>
        /// 自行处理每一行的数据
        /// </summary>
        /// <param name="dbReader">DbDataReader操作类</param>
        /// <param name="ReaderHandle">自行处理每行的记录，不能为空</param>
        protected virtual void ExecDataReader(DbDataReader dbReader, DbDataReaderHandle ReaderHandle)
        {
            // The using block disposes the reader when the loop ends or the handler throws, so the
            // reader cannot be used after this call.
            using (dbReader)
            {
                // An empty result calls the handler zero times.
                if (dbReader.HasRows)
                {
                    bool isLastCol = false;
                    while (dbReader.Read())
                    {
                        // The handler runs once per column of every row, not once per row. For
                        // example, 2 rows of 3 columns give 6 calls, with isLastCol true on calls
                        // 3 and 6, marking each row's end.
                        for (int p = 0; p < dbReader.FieldCount; p++)
                        {
                            string ColName = dbReader.GetName(p);
                            if (p == dbReader.FieldCount - 1)
                                isLastCol = true;
                            else
                                isLastCol = false;

                            // dbReader[p] passes the raw column value, so a database NULL arrives
                            // as DBNull.Value.
                            ReaderHandle(ColName, dbReader[p], isLastCol);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取DbDataReader
        /// </summary>
        /// <typeparam name="TModel">条件实体类</typeparam>
        /// <param name="where">条件</param>
        /// <returns>读操作类</returns>
        public DbDataReader GetDataReader<TModel>(ISearch where)
            where TModel : ModelBase, new()
        {
            // Same clone, SearchHandle and fallback-search sequence as GetDataTable<TModel>.
            ISearch dbWhereModel = null;
            if (where != null)
            {
                dbWhereModel = where.Clone();
            }
            SearchHandle<TModel>(ref dbWhereModel);
            DbDataReader reader = null;
            if (dbWhereModel == null)
            {
                dbWhereModel = this.CreateSearch();
            }

            string sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            dbParams = dbWhereModel.ParamDict;
            if (dbWhereModel.IsUsePage)
            {
                sqlWhere = dbWhereModel.WhereTextStr;
                string sqlOrder = dbWhereModel.OrderByTextStr;

                int recCount = 0;
                // The argument order differs from GetDataTableByPage: here the ordering comes
                // before the condition.
                reader = _DAL.GetDataReaderByPage<TModel>(dbWhereModel.OnePage, dbWhereModel.PageNo, out recCount, sqlOrder, sqlWhere, dbParams);
                where.RecordCount = recCount;
            }
            else
            {
                sqlWhere = dbWhereModel.ToString();

                reader = _DAL.GetDataReader<TModel>(sqlWhere, dbParams);
            }
            // The returned reader is open, and the caller must dispose it; the ExecDataReader
            // overloads do that.
            return reader;
        }
        /// <summary>
        /// 按条件返回Reader并处理
        /// </summary>
        /// <typeparam name="TModel">条件实体类</typeparam>
        /// <param name="ReaderHandle">数据行处理</param>
        /// <param name="dbWhereModel">条件</param>
        public void ExecDataReader<TModel>(DbDataReaderHandle ReaderHandle, ISearch dbWhereModel)
            where TModel : ModelBase, new()
        {
            // Handing the reader straight to ExecDataReader ties its lifetime to this call: it is
            // disposed once every row has gone through ReaderHandle.
            DbDataReader dbReader = GetDataReader<TModel>(dbWhereModel);
            ExecDataReader(dbReader, ReaderHandle);
        } 
        #endregion

        #region 按条件Top N条取读出DbDataReader
        /// <summary>
        /// 按条件Top N条取读出DbDataReader
        /// </summary>
        /// <param name="topCount">Top N条记录</param>
        /// <param name="searchObj">查询条件类</param>
        /// <returns>DbDataReader操作类</returns>
        public DbDataReader GetDataReaderTopCount<TModel>(int topCount, ISearch searchObj)
            where TModel : ModelBase, new()
        {
            ISearch where = null;
            if (searchObj != null)
            {
                where = searchObj.Clone();
            }

            // As in GetListTopCount, the condition and the ordering are passed separately.
            SearchHandle<TModel>(ref where);
            // Unlike GetDataTableTopCount and GetListTopCount, a null search is replaced here, so
            // the DAL receives the fresh search's text instead of nulls.
            if (where == null)
            {
                where = this.CreateSearch();
            }

            string sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            string sqlOrder = null;

            sqlWhere = where.WhereTextStr;
            dbParams = where.ParamDict;
            sqlOrder = where.OrderByTextStr;

            DbDataReader reader = _DAL.GetDataReaderTopCount<TModel>(topCount, sqlWhere.ToString(), dbParams, sqlOrder);
            return reader;
        }

        /// <summary>
        /// 按条件Top N条出读并处理数据
        /// </summary>
        /// <param name="ReaderHandle">数据行处理委托</param>
        /// <param name="topCount">Top N条记录</param>
        /// <param name="dbWhereModel">查询条件类</param>
        public void GetDataReaderTopCount<TModel>(DbDataReaderHandle ReaderHandle, int topCount, ISearch dbWhereModel)
            where TModel : ModelBase, new()
        {
            // This handler overload disposes the reader itself through ExecDataReader.
            DbDataReader dbReader = GetDataReaderTopCount<TModel>(topCount, dbWhereModel);
            ExecDataReader(dbReader, ReaderHandle);
        } 
        #endregion

        #region 按条件取List记录集
        /// <summary>
        /// 按查询条件取一个List
        /// </summary>
        /// <param name="searchObj">要查询的条件</param>
        /// <returns>返回查询到的List</returns>
        public virtual List<TModel> GetList<TModel>(ISearch searchObj)
            where TModel : ModelBase, new()
        {
            // Follows the same clone, hook and fallback pattern as GetDataTable<TModel>, but the
            // DAL returns TModel instances.
            ISearch dbWhereModel = null;
            if (searchObj != null)
            {
                dbWhereModel = searchObj.Clone();
            }

            SearchHandle<TModel>(ref dbWhereModel);

            List<TModel> list = null;
            string sqlWhere = null;
            Dictionary<string, object> dbParams = null;

            if (dbWhereModel == null)
            {
                dbWhereModel = this.CreateSearch();
            }

            dbParams = dbWhereModel.ParamDict;
            if (dbWhereModel.IsUsePage)
            {
                sqlWhere = dbWhereModel.WhereTextStr;
                string sqlOrder = dbWhereModel.OrderByTextStr;

                int recCount = 0;
                list = _DAL.GetListByPage<TModel>(dbWhereModel.OnePage, dbWhereModel.PageNo, out recCount, sqlOrder, sqlWhere, dbParams);
                // The total goes back to the caller's object, as in the DataTable version.
                searchObj.RecordCount = recCount;
            }
            else
            {
                sqlWhere = dbWhereModel.ToString();
                list = _DAL.GetList<TModel>(sqlWhere, dbParams);
            }
            return list;
        }

        /// <summary>
        /// 按查询条件取一个List
        /// </summary>
        /// <returns>返回查询到的List</returns>
        public virtual List<TModel> GetList<TModel>()
            where TModel : ModelBase, new()
        {
            return this.GetList<TModel>(null);
        }

        /// <summary>
        /// 按查询条件取Top N条List
        /// </summary>
        public virtual List<TModel> GetListTopCount<TModel>(int topCount, ISearch searchObj)
            where TModel : ModelBase, new()
        {
            ISearch where = null;
            if (searchObj != null)
            {
                where = searchObj.Clone();
            }
            // As in GetDataTableTopCount, a null search stays null and the nulls are passed on.
            SearchHandle<TModel>(ref where);

            string sqlWhere = null;
            Dictionary<string, object> dbParams = null;
            string sqlOrder = null;
            if (where != null)
            {
                sqlWhere = where.WhereTextStr;
                dbParams = where.ParamDict;
                sqlOrder = where.OrderByTextStr;
            }

            List<TModel> list = _DAL.GetListTopCount<TModel>(topCount, sqlWhere, dbParams, sqlOrder);
            return list;
        } 
        #endregion

        #region 调用存储过程
        /// <summary>
        /// 执行存储过程,并按签名方式取值
        /// </summary>
        /// <param name="procObj">要获取的存储过程类</param>
        /// <returns>存储过程执行后的返回值</returns>
        public int ExecProcedureGetNon(ProcedureObjBase procObj)
        {
            // Stored-procedure calls bypass ISearch and the hooks; procObj is handed to the DAL
            // unchanged.
            return _DAL.ExecProcedureGetNon(procObj);
        }
        /// <summary>
        /// 执行存储过程,返回DataTable
        /// </summary>
        /// <param name="procObj">要获取的存储过程类</param>
        /// <returns>存储过程执行后的返回值</returns>
        public DataTable ExecProcedureGetDataTable(ProcedureObjBase procObj)
        {
            return _DAL.ExecProcedureGetDataTable(procObj);
        }
        /// <summary>
        /// 执行存储过程,获取第一行第一列
        /// </summary>
        /// <param name="procObj">要获取的存储过程类</param>
        /// <returns>存储过程执行后的返回值</returns>
        public object ExecProcedureGetObj(ProcedureObjBase procObj)
        {
            return _DAL.ExecProcedureGetObj(procObj);
        }
        #endregion
    }
}
