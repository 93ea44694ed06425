using System;

using System.Data.Common;
using MySql.Data.MySqlClient;

using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.DataAccess.DbHelper;
using SelvaZa.Framework.Common.Exceptions;
using SelvaZa.Framework.DataAccess.BuildCodes;

namespace SelvaZa.Framework.DataAccess.DAL
{
    /// <summary>
    /// MySQL data-access object. It hands out MySqlHelper, the MySQL SQL builder and
    /// MySqlParameter, and uses '?' as the parameter sign.
    /// </summary>
    public class DalBaseMySql : DalBase
    {
        /// <summary>
        /// DBHelper类型的对象
        /// </summary>
        private DbHelperBase _DBHelper = null;
        private SelvaZa.Framework.DataAccess.BuildSQLText.BuildSQL _BuildSQLTextObj = null;//如果没有创建最基本的初始化对象，请重写这个属性
        private string _ConnectString;

        public DalBaseMySql()
        {
        }

        public DalBaseMySql(string connStr)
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
                // The helper is built once, on first use, and every later call on this object
                // shares it.
                if (this._DBHelper == null)
                {
                    if (string.IsNullOrEmpty(this._ConnectString))
                    {
                        ConfigFactory.GetMainConnStr();
                    }

                    // A null or empty connection string here throws FrameworkException. The
                    // parameterless constructor leaves it unset.
                    if (string.IsNullOrEmpty(this._ConnectString))
                    {
                        string stringFormat = string.Format("在创建Dal对象时,未正确赋值连接字符串!");
                        throw new FrameworkException(stringFormat);
                    }
                    this._DBHelper = new MySqlHelper(this._ConnectString);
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
                    this._BuildSQLTextObj = new SelvaZa.Framework.DataAccess.BuildSQLText.BuildSQL_MySql();
                }

                return this._BuildSQLTextObj;
            }
        }

        /// <summary>
        /// 获得当前数据库的参数对象
        /// </summary>
        protected internal override DbParameter GetDbParam(string paramName, object paramValue)
        {
            return new MySqlParameter(paramName, paramValue);
        }

        /// <summary>
        /// 获得当前数据库的时间
        /// </summary>
        public override DateTime GetNowTime()
        {
            // MySQL's current_date() returns a date with no time part, so the result always has a
            // time of 00:00:00.
            Object tempObj = this.DBHelper.GetScalar("select current_date();",null);
            return Convert.ToDateTime(tempObj);
        }

        /// <summary>
        /// 创建生成SL类的对象
        /// </summary>
        public override BuildCode CreateBuildCode()
        {
            return new BuildCodeMySql(this);
        }


        /// <summary>
        /// 创建SearchHelper.Search的派生类对象
        /// </summary>
        protected override SelvaZa.Framework.Common.Models.ISearch CreateSearchObj()
        {
            return new SearchHelper.SearchMySql();
        }


        /// <summary>
        /// 参数的符号  MSSQL is  "@"
        /// </summary>
        public override string ParamSignStr
        {
            // Parameter placeholders in SQL text for this DAL are written with '?'.
            get { return "?"; }
        }
    }
}
