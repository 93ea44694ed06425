/*
 * MySQL implementation of the data-access base. It supplies a MySqlDbHelper, a BuildSQL_MySql
 * generator, MySqlParameter creation, the "?" parameter prefix, a SearchMySql search object and a
 * BuildCodeMySql code builder. The connection string comes from the constructor or, on first
 * database use, from ConfigFactory.GetMainConnStr. The helper and the generator are created on
 * first access and cached, so every call on one object, transactions included, shares them.
 */
using System;
using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.DataAccess.DbHelper;
using System.Data.Common;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.DataAccess.BuildSQLText;
using SelvaZa.Framework.DataAccess.BuildCodes;
using SelvaZa.Framework.DataAccess.SearchHelper;
using SelvaZa.Framework.Common.Exceptions;
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.Common.Models.ProcedureModel;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace SelvaZa.Framework.DataAccess.DAL
{
    public class DalBaseMySql : DalBase
    {
        #region 初始化对象

        /// <summary>
        /// Cached after first creation; every database call and transaction on this object uses
        /// this one helper.
        /// </summary>
        private MySqlDbHelper _DBHelper;

        private BuildSQL_MySql _BuildSQLTextObj;

        private string _ConnectString;

        public DalBaseMySql()
        {
        }

        /// <summary>
        /// A null or empty string here defers to the configured main connection string on first
        /// use.
        /// </summary>
        public DalBaseMySql(string connStr)
        {
            this._ConnectString = connStr;
        }

        #endregion

        #region 相关对象

        public override DbHelperBase DBHelper
        {
            get
            {
                // Creation is deferred to first use, so a missing connection string surfaces as a
                // FrameworkException at the first query, not at construction.
                if (_DBHelper == null)
                {
                    if (string.IsNullOrEmpty(this._ConnectString))
                    {
                        this._ConnectString = ConfigFactory.GetMainConnStr();
                    }

                    if (string.IsNullOrEmpty(this._ConnectString))
                    {
                        string errMsg = string.Format("在创建Dal对象时,未正确赋值连接字符串!");
                        throw new FrameworkException(errMsg);
                    }

                    _DBHelper = new MySqlDbHelper(_ConnectString);
                }
                return _DBHelper;
            }
        }

        protected internal override BuildSQL BuildSQLTextObj
        {
            get
            {
                // Created on demand, which also lets the base constructor use it before this
                // class's constructor body runs.
                if (_BuildSQLTextObj == null)
                {
                    _BuildSQLTextObj = new BuildSQL_MySql();
                }
                return _BuildSQLTextObj;
            }
        }

        protected internal override DbParameter GetDbParam(string paramName,object paramValue)
        {
            // The name is used exactly as given, with or without the "?" prefix.
            return new MySqlParameter(paramName, paramValue);
        }

        #endregion

        public override DateTime GetNowTime()
        {
            // Reads the database server's clock, not the local machine's.
            object oRetTime = this.DBHelper.GetScalar("select now()");
            return Convert.ToDateTime(oRetTime);
        }

        public override BuildCode CreateBuildCode()
        {
            // The code builder receives this DAL, so it works through the same connection
            // settings.
            BuildCode buildCodeObj = new BuildCodeMySql(this);
            return buildCodeObj;
        }

        protected override ISearch CreateSearchObj()
        {
            return new SearchMySql();
        }

        public override string ParamSignStr
        {
            // A constant; the base constructor copies it into the generator, and CreateISearch
            // copies it into each search object.
            get { return "?"; }
        }
    }

}
