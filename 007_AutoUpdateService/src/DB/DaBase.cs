/*
 * Data-access object for this service, built on the base class with the MySQL database type and
 * the "Main" connection string, which the static field reads once when the class is first used.
 */
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.Common;

namespace AutoUpdateService.DB
{
    /// <summary>
    /// 业务逻辑层
    /// </summary>
    public class DaBase : BLLBase
    {
        public DaBase()
            : base(DatabaseTypeEnum.MySQL, ConnStr)
        {

        }

        #region 数据库链接字符串

        /// <summary>
        /// 获取数据库链接字符串
        /// </summary>
        private static string ConnStr = Configurations.GetConnectString("Main");

        #endregion

    }
}
