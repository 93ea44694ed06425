/*
 * Business-layer object bound to a SQLite database whose connection string is read once, in the
 * static initializer, from the "MainDB" configuration entry.
 */
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess
{
    /// <summary>
    /// 程序的主连接
    /// </summary>
    public class DalMain : BLLBase
    {
        private static DatabaseTypeEnum _DatabaseType = DatabaseTypeEnum.SQLite;
        private static string _ConnStr = Configurations.GetConnectString("MainDB");

        /// <summary>
        /// 构造函数
        /// </summary>
        public DalMain() : base(_DatabaseType, _ConnStr) { }
    }
}
