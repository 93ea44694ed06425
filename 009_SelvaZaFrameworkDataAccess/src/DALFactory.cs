/*
 * Picks the DalBase subclass that matches a DatabaseTypeEnum value and hands it the connection
 * string unchanged.
 */
using System;

using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.Common.Exceptions;

namespace SelvaZa.Framework.DataAccess
{
    public class DALFactory
    {
        /// <summary>
        /// 根据数据库类型和连接字符串,创建相应的Dal对象
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="connStr">连接字符串</param>
        public static DalBase CreateDal(DatabaseTypeEnum dbType, string connStr)
        {
            DalBase result = null;

            // Each of the five enum members has a case; any other value, such as
            // (DatabaseTypeEnum)0, reaches default and throws.
            switch (dbType)
            {
                case DatabaseTypeEnum.SQLServer:
                    // connStr is not checked here; DalBaseSQL and DalOracle, for example, resolve
                    // an empty one only on their first DBHelper use.
                    result = new DalBaseSQL(connStr);
                    break;
                case DatabaseTypeEnum.SQLite:
                    result = new DalBaseSQLite(connStr);
                    break;
                case DatabaseTypeEnum.Oracle:
                    result = new DalOracle(connStr);
                    break;
                case DatabaseTypeEnum.MySQL:
                    result = new DalBaseMySql(connStr);
                    break;
                case DatabaseTypeEnum.OleDb:
                    result = new DalOledb(connStr);
                    break;
                default:
                    throw new Exception("dbType 参数貌似有问题噢.");
            }

            if (result == null) { throw new Exception("创建Dal对象失败!"); }

            return result;
        }
    }
}
