/*
 * Per-file data sent to update clients by GetFileList, copied from the file table row;
 * AssemblyVersion is not filled there.
 */
using System;

namespace AutoUpdateService.ClientModel
{
    public class FileInfoModel
    {
        public long FileId { get; set; }
        public string FileName { get; set; }
        public string RelativePath { get; set; }
        public int FileVersion { get; set; }
        public string AssemblyVersion { get; set; }
        public long FileLength { get; set; }
        public DateTime FileLastTime { get; set; }

    }
}
