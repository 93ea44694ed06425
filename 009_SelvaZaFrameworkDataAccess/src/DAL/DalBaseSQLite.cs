/*
 * Supplies the SQLite implementation of DalBase. It keeps the connection string given at
 * construction and, on first access, creates and caches a SQLiteHelper for running statements and
 * a BuildSQL_SQLite generator for SQL text. The generator receives this class's ParamSignStr, "@",
 * so generated placeholders line up with the SQLiteParameter objects built by GetDbParam. Search
 * and code-building objects come from SQLite-specific classes, and the current time is read from
 * the database itself.
 */
using System;
using SelvaZa.Framework.DataAccess.DbHelper;
using SelvaZa.Framework.DataAccess.BuildSQLText;
using SelvaZa.Framework.DataAccess.BuildCodes;
using System.Data.Common;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Exceptions;
using System.Data.SQLite;
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.DAL
{
    /// <summary>
    /// SQLite数据层操作类
    /// </summary>
    public class DalBaseSQLite : DAL.DalBase
    {
        /// <summary>
        /// Set only by the string constructor; the parameterless one leaves it null, and DBHelper
        /// then throws on first use.
        /// </summary>
        private string _ConnectString;

        #region 构造函数
        /// <summary>
        /// 构造函数1
        /// </summary>
        public DalBaseSQLite()
        {

        }
        /// <summary>
        /// 构造函数2,使用传入的String连接字符串操作数据库;
        /// </summary>
        /// <param name="connStr">连接字符串</param>
        public DalBaseSQLite(string connStr)
        {
            _ConnectString = connStr;
        }
        #endregion


        #region 属性
        private DbHelperBase _DBHelper = null;
        /// <summary>
        /// SQLite数据库操作工具
        /// </summary>
        public override DbHelperBase DBHelper
        {
            get
            {
                // Created once and cached, so the connection-string check runs only until the
                // first helper exists.
                if (_DBHelper == null)
                {
                    if (string.IsNullOrEmpty(_ConnectString))
                    {
                        string errorMsg = string.Format("在创建Dal对象时,未正确赋值连接字符串!");
                        throw new FrameworkException(errorMsg);
                    }
                    _DBHelper = new SQLiteHelper(_ConnectString);
                }
                return _DBHelper;
            }
        }
        private BuildSQL _BuildSQLTextObj = null;
        /// <summary>
        /// SQL脚本生成工具
        /// </summary>
        internal protected override BuildSQL BuildSQLTextObj
        {
            get
            {
                if (_BuildSQLTextObj == null)
                {
                    _BuildSQLTextObj = new BuildSQL_SQLite();
                    // Copying ParamSignStr keeps placeholders in generated SQL, such as @Name,
                    // consistent with the parameter names passed to GetDbParam.
                    _BuildSQLTextObj.ParamSignStr = ParamSignStr;
                }
                return _BuildSQLTextObj;
            }
        }



        #endregion

        #region Protct方法
        /// <summary>
        /// 创建数据库参数对象
        /// </summary>
        /// <param name="paramName">参数名称</param>
        /// <param name="paramValue">参数值</param>
        /// <returns>数据库参数对象</returns>
        internal protected override DbParameter GetDbParam(string paramName, object paramValue)
        {
            return new System.Data.SQLite.SQLiteParameter(paramName, paramValue);
        }
        #endregion

        /// <summary>
        /// 创建构造码
        /// </summary>
        /// <returns>构造码类</returns>
        public override BuildCode CreateBuildCode()
        {
            return new BuildCodes.BuildCodeSQLite(this);
        }
        /// <summary>
        /// 创建一个查询条件类
        /// </summary>
        /// <returns></returns>
        protected override ISearch CreateSearchObj()
        {
            return new SearchHelper.SearchSQLite();
        }


        public override System.DateTime GetNowTime()
        {
            // SQLite's datetime('now','localtime') returns text in YYYY-MM-DD HH:MM:SS form in the
            // database host's local time, which Convert.ToDateTime parses using the current
            // culture.
            object obj = DBHelper.GetScalar("select datetime('now', 'localtime')");
            return Convert.ToDateTime(obj);
        }

        public override string ParamSignStr
        {
            get { return "@"; }
        }
    }
}
