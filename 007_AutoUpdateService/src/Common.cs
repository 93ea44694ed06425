/*
 * Reads settings from configuration: the update directory, always returned with a trailing
 * backslash so relative paths and file names can be appended directly, and the "Main" connection
 * string.
 */
using SelvaZa.Framework.Common;

namespace AutoUpdateService
{
    public class Common
    {
        public static string UpdatePath
        {
            get
            {
                string result = Configurations.GetAppSettings("UpdatePath");
                // Example: "D:\Up" becomes "D:\Up\", while "D:\Up\" is returned unchanged.
                if (result.Substring(result.Length - 1) != @"\")
                    result += @"\";
                return result;
            }
        }

        #region 数据库链接字符串

        /// <summary>
        /// 从Web.Config中取得config的配置信息
        /// </summary>
        public static string ConnStr
        {
            get
            {
                return Configurations.GetConnectString("Main");
            }
        }

        #endregion
    }
}
