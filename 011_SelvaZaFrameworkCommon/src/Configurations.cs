/*
 * Reads the application's config file through ConfigurationManager: an appSettings value by key,
 * or a connection string by name. Both return null for a missing entry.
 */
using System.Configuration;

namespace SelvaZa.Framework.Common
{
    /// <summary>
    /// 读取程序配置文件(App.config/Web.config)中的配置
    /// </summary>
    public class Configurations
    {
        /// <summary>
        /// 取appSettings中的配置值,没有该键时返回null
        /// </summary>
        /// <param name="key">键名</param>
        /// <returns>配置值</returns>
        public static string GetAppSettings(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 取connectionStrings中的连接字符串,没有该名称时返回null
        /// </summary>
        /// <param name="name">连接字符串名称</param>
        /// <returns>连接字符串</returns>
        public static string GetConnectString(string name)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[name];
            // The ConnectionStrings indexer yields null for an unknown name, so the settings
            // object is checked before its ConnectionString is read.
            if (setting == null) return null;
            return setting.ConnectionString;
        }
    }
}
