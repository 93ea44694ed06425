/*
 * Data access class for OleDb sources, giving the shared base its provider objects. The helper
 * that runs commands and the SQL text builder are each created on first use and then reused for
 * the object's life. The builder gets this class's "@" parameter sign, so generated parameter
 * names match those made by GetDbParam. Code generation and search objects come from the
 * OleDb-specific classes.
 */
using System;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Exceptions;
using System.Data.SqlClient;
using System.Data.Common;
using SelvaZa.Framework.DataAccess.DbHelper;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.DataAccess.SearchHelper;
using SelvaZa.Framework.DataAccess.BuildSQLText;
using System.Data.OleDb;
using SelvaZa.Framework.DataAccess.BuildCodes;

namespace SelvaZa.Framework.DataAccess.DAL
{
    /// <summary>
    /// OleDb数据库操作类
    /// </summary>
    public class DalOledb : DalBase
    {
        private OleDbHelper _DBHelper;
        private BuildSQL _BuildSQLTextObj;
        private string _ConnectString;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DalOledb()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connStr">连接字符串</param>
        public DalOledb(string connStr)
        {
            // The stored string is only read when DBHelper is first accessed.
            _ConnectString = connStr;
        }

        /// <summary>
        /// 返回 数据访问 相关对象
        /// </summary>
        public override DbHelperBase DBHelper
        {
            get
            {
                // The helper is created once; an object made with the parameterless constructor
                // has no string and throws on first access.
                if (_DBHelper == null)
                {
                    if (string.IsNullOrEmpty(_ConnectString))
                    {
                        string F = string.Format("在创建Dal对象时,未正确赋值连接字符串!");
                        throw new FrameworkException(F);
                    }
                    _DBHelper = new OleDbHelper(_ConnectString);
                }
                return _DBHelper;
            }
        }

        /// <summary>
        /// 生成SQL文本和参数的
        /// </summary>
        protected internal override BuildSQL BuildSQLTextObj
        {
            get
            {
                // Created once and given ParamSignStr, so generated names such as "@Name_0" match
                // the parameters made below.
                if (_BuildSQLTextObj == null)
                {
                    _BuildSQLTextObj = new BuildSQL_SQLite();
                    _BuildSQLTextObj.ParamSignStr = ParamSignStr;
                }
                return _BuildSQLTextObj;
            }
        }

        /// <summary>
        /// 获取参数类型
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        /// <returns></returns>
        protected internal override DbParameter GetDbParam(string paramName, object paramValue)
        {
            // The name is passed as given, prefix included, with the value typed by the provider.
            return new OleDbParameter(paramName, paramValue);
        }

        /// <summary>
        /// 获取当前数据库时间
        /// </summary>
        public override DateTime GetNowTime()
        {
            // The scalar result is converted with Convert.ToDateTime, which throws if the returned
            // text is not a date.
            object v = DBHelper.GetScalar(@"select datetime('now', 'localtime')");
            return Convert.ToDateTime(v);
        }

        /// <summary>
        /// 创建生成类
        /// </summary>
        /// <returns></returns>
        public override BuildCode CreateBuildCode()
        {
            return new BuildCodeOleDb(this);
        }

        /// <summary>
        /// 创建查询对象
        /// </summary>
        /// <returns></returns>
        protected override ISearch CreateSearchObj()
        {
            return new SearchOleDb();
        }

        /// <summary>
        /// 获取数据库中的参数加上连接字符串后的参数标记
        /// </summary>
        public override string ParamSignStr
        {
            // "@" is the prefix placed in front of every generated parameter name.
            get { return "@"; }
        }
    }
}
