/*
 * Table row for a published update file, keyed by an identity Id. ReleaseFile finds rows by
 * FileName plus RelativePath, raises FileVersion on every re-upload, and stamps AddTime and
 * LastTime with server time, while FileLastTime holds the modification time sent by the uploader.
 * GetFileList copies these fields out to clients.
 */
using System;
using SelvaZa.Framework.Common.Models.TableModel;

namespace AutoUpdateService.Model
{
    public class TFileInfo : ModelBase
    {
        [ModelAttribute(IsPrimaryKey = true, IsIdentity = true)]
        public long Id
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string RelativePath
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 1 when the row is created and rises by one on each completed re-upload.
        /// </summary>
        public int FileVersion
        {
            get;
            set;
        }

        /// <summary>
        /// 程序集版本号
        /// </summary>
        public string AssemblyVersion
        {
            get;
            set;
        }

        public long FileLength
        {
            get;
            set;
        }

        public DateTime AddTime
        {
            get;
            set;
        }

        public DateTime LastTime
        {
            get;
            set;
        }

        public DateTime FileLastTime
        {
            get;
            set;
        }

        public bool IsDel
        {
            get;
            set;
        }
    }
}
