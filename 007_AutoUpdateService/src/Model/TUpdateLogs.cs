/*
 * Table model for one update log entry: identity Id, the updated file, its version, the client id
 * and computer name, and the update time.
 */
using SelvaZa.Framework.Common.Models.TableModel;

namespace AutoUpdateService.Model
{
    public class TUpdateLogs : ModelBase
    {
        [ModelAttribute(IsPrimaryKey = true, IsIdentity = true)]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// 更新的文件
        /// </summary>
        public string UpdateFile
        {
            get;
            set;
        }

        /// <summary>
        /// 更新版本
        /// </summary>
        public int UpdateVer
        {
            get;
            set;
        }

        public int ClientId
        {
            get;
            set;
        }

        public string ComputerName
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a string rather than DateTime, so its format is whatever the writer stores.
        /// </summary>
        public string UpdateTime
        {
            get;
            set;
        }
    }
}
