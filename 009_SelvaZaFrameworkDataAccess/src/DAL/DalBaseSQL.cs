/*
 * Data access object for SQL Server. It supplies the SQL Server helper, SQL text builder,
 * parameter type, search object, code builder and parameter prefix that DalBase works through. The
 * helper and the text builder are created on first use and cached in fields. The connection string
 * comes from the constructor or, when that is null or empty, from ConfigFactory's main connection
 * string.
 */
using System;

using System.Data.Common;
using System.Data.SqlClient;

using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.DataAccess.DbHelper;
using SelvaZa.Framework.Common.Exceptions;
using SelvaZa.Framework.DataAccess.SearchHelper;
using SelvaZa.Framework.DataAccess.BuildCodes;

namespace SelvaZa.Framework.DataAccess.DAL
{
    public class DalBaseSQL : DalBase
    {
        private DbHelperBase _DBHelper = null;
        private BuildSQLText.BuildSQL _BuildSQLTextObj = null;//如果没有创建最基本的初始化对象，请重写这个属性
        private string _ConnectString;

        /// <summary>
        /// This constructor stores no connection string, so the first DBHelper read falls back to
        /// the main connection string.
        /// </summary>
        public DalBaseSQL()
        {
        }

        public DalBaseSQL( string connStr)
        {
            this._ConnectString = connStr;
        }

        //!--------下面的这三个方法必须重写--------!//
        /// <summary>
        /// 根据DAL类型，创建并返回最基本的DBHelper对象
        /// </summary>
        public override DbHelperBase DBHelper
        {
            get
            {
                if (this._DBHelper == null)
                {
                    // A non-empty fallback is stored in _ConnectString, so later reads reuse it.
                    if (string.IsNullOrEmpty(this._ConnectString)) { this._ConnectString = ConfigFactory.GetMainConnStr(); }
                    // A null or empty connection string here, with no main connection string to
                    // fall back on, throws FrameworkException.
                    if (string.IsNullOrEmpty(this._ConnectString))
                    {
                        string stringFormat = string.Format("在创建Dal对象时,未正确赋值连接字符串!");
                        throw new FrameworkException( stringFormat);
                    }
                    // The helper is created once; later reads return the same SQLHelper, bound to
                    // the connection string in force at this moment.
                    this._DBHelper = new SQLHelper(this._ConnectString);
                }
                    return this._DBHelper;
            }
        }
        /// <summary>
        /// 初始化并返回3大基本工具类
        /// </summary>
        protected 
        internal override SelvaZa.Framework.DataAccess.BuildSQLText.BuildSQL BuildSQLTextObj
        {
            get
            {
                if (this._BuildSQLTextObj == null)
                {
                    this._BuildSQLTextObj = new SelvaZa.Framework.DataAccess.BuildSQLText.BuildSQL_MSSQL();
                }

                return this._BuildSQLTextObj;
            }
        }

        /// <summary>
        /// 获得当前数据库的参数对象
        /// </summary>
        protected internal override DbParameter GetDbParam(string paramName, object paramValue)
        {
            // SqlParameter pairs the name with the value, and its database type is inferred from
            // the value.
            return new SqlParameter(paramName, paramValue);
        }

        /// <summary>
        /// 获得当前数据库的时间
        /// </summary>
        public override DateTime GetNowTime()
        {
            // The time comes from the database server's GETDATE(), not from this machine's clock,
            // and the scalar is converted with Convert.ToDateTime.
            Object tempObj = this.DBHelper.GetScalar("Select GetDate()", new DbParameter[0]);
            return Convert.ToDateTime(tempObj);
        }

        /// <summary>
        /// 创建生成SL类的对象
        /// </summary>
        public override BuildCode CreateBuildCode()
        {
            return new BuildCodeSQL(this);
        }


        /// <summary>
        /// 创建SearchHelper.Search的派生类对象
        /// </summary>
        protected override SelvaZa.Framework.Common.Models.ISearch CreateSearchObj()
        {
            return new SearchHelper.SearchSQL();
        }

        /// <summary>
        /// 参数的符号  MSSQL is  "@"
        /// </summary>
        public override string ParamSignStr
        {
            // SQL Server parameters are written with an @ prefix, e.g. @Id.
            get { return "@"; }
        }
    }
}
