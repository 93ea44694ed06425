/*
 * Receives files uploaded in chunks, writes each chunk at its offset into a file under the update
 * directory, and records the finished file in the database. Open write streams live in a static
 * dictionary keyed by full path, so they persist across requests. Each upload call holds a lock on
 * that dictionary, releases streams idle for over 20 seconds, then reuses or opens the stream for
 * its path. On the final chunk the stream is closed, the file's last-write time is set, and the
 * database record is created or its version raised. Other methods list file records, or delete
 * files from disk and then their rows.
 */
using AutoUpdateService.DB;
using AutoUpdateService.Model;
using AutoUpdateService.ServerConfigModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.Services;

namespace AutoUpdateService
{
    /// <summary>
    /// ConfigServer 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ConfigServer : System.Web.Services.WebService
    {

        #region 保存文件处理

        /// <summary>
        /// Static, so it is shared by every request; the key is the full target path, so two
        /// uploads to the same path write through one stream.
        /// </summary>
        static Dictionary<string, UpFileParam> UploadListDict = new Dictionary<string, UpFileParam>();

        /// <summary>
        /// Pairs an open stream with the time of its last chunk, which ClearCacheList compares
        /// against the 20-second limit.
        /// </summary>
        class UpFileParam
        {
            public FileStream WriteFileStream { get; set; }
            public DateTime LastTime { get; set; }
        }

        /// <summary>
        /// 每次释放，都会有默认20秒的等待，若没有释放则自动释放（不管是否还在写入）
        /// </summary>
        private void ClearCacheList()
        {
            // Keys are gathered first and released in a second loop, because removing Dictionary
            // entries while enumerating its Keys throws InvalidOperationException.
            List<string> removeKeys = new List<string>();
            foreach (string key in UploadListDict.Keys)
            {
                TimeSpan ts = DateTime.Now - UploadListDict[key].LastTime;
                // Strictly greater: a stream idle for 25 seconds is released, one idle for exactly
                // 20 seconds is kept.
                if (ts.TotalSeconds > 20)
                {
                    removeKeys.Add(key);
                }
            }
            foreach (string key in removeKeys)
            {
                DisoposeStream(key);
            }
        }

        /// <summary>
        /// Does nothing when the path has no entry, so releasing the same path twice is harmless.
        /// </summary>
        private void DisoposeStream(string fileName)
        {
            if (UploadListDict.ContainsKey(fileName))
            {
                //释放打开的流
                UploadListDict[fileName].WriteFileStream.Flush();
                UploadListDict[fileName].WriteFileStream.Close();
                UploadListDict[fileName].WriteFileStream.Dispose();
                UploadListDict[fileName] = null;
                UploadListDict.Remove(fileName);
            }
        }

        /// <summary>
        /// Both paths are made absolute first, so ".." segments are collapsed before the
        /// case-insensitive prefix comparison; a path outside the root throws ArgumentException.
        /// </summary>
        private static void CheckInUpdatePath(string path)
        {
            string root = Path.GetFullPath(Common.UpdatePath);
            string full = Path.GetFullPath(path);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("文件路径不在更新目录内");
        }

        private void WriteFile(UploadFileModel model)
        {
            string basePath = Common.UpdatePath + model.RelativePath;
            // Checked twice, once for the directory built from the relative path and once for the
            // full file name, since either part may hold ".." segments.
            CheckInUpdatePath(basePath);
            string fileName = basePath + model.FileName;
            CheckInUpdatePath(fileName);
            Directory.CreateDirectory(basePath);

            //写入文件，注：要写入多次，上次如果没
            ClearCacheList();

            // Expired streams are released before this lookup, so a sender that paused over 20
            // seconds gets a newly opened stream below.
            UpFileParam upFileParam = null;
            if (UploadListDict.ContainsKey(fileName))
            {
                upFileParam = UploadListDict[fileName];
            }
            else
            {
                upFileParam = new UpFileParam();
                //不是第一包（流已被清理释放）时打开原文件续写，不清空已写入的包
                upFileParam.WriteFileStream = new FileStream(fileName, model.StartPosition == 0 ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write);
                // Sizes the file to its final length before writing, so a chunk can land at any
                // offset. Example: total 1000, bytes 0–399 written, stream expired; the chunk at
                // 400 reopens the file and SetLength(1000) keeps bytes 0–399.
                upFileParam.WriteFileStream.SetLength(model.FileStreamLength);
                UploadListDict.Add(fileName, upFileParam);
            }
            upFileParam.LastTime = DateTime.Now;
            // Position comes from each chunk, so chunks need not arrive in order: 400 bytes at
            // StartPosition 400 fill bytes 400–799.
            upFileParam.WriteFileStream.Position = model.StartPosition;
            upFileParam.WriteFileStream.Write(model.FileStream, 0, model.FileStream.Length);
            if (model.IsFinish)
            {
                // Closing first flushes all buffered bytes, so no write to the file follows the
                // SetLastWriteTime call.
                DisoposeStream(fileName);
                File.SetLastWriteTime(fileName, model.FileLastTime);
            }
        }

        #endregion

        /// <summary>
        /// Returns true for every non-final chunk and the database result for the final one; the
        /// lock is released even when WriteFile throws.
        /// </summary>
        [WebMethod]
        public bool UploadFile(UploadFileModel model)
        {
            //各请求在不同线程上运行：UploadListDict 与其中的流一次只由一个请求使用
            lock (UploadListDict) WriteFile(model);
            // The database save runs outside the lock, so other uploads can write chunks
            // meanwhile.
            if (model.IsFinish)
            {
                DBHelper helper = new DBHelper();
                // Always empty, so ReleaseFile stores an empty assembly version.
                string currAsmVersion = String.Empty;
                return helper.ReleaseFile(model.RelativePath, model.FileName, model.FileLastTime, model.FileStreamLength, currAsmVersion);
            }
            return true;
        }

        [WebMethod]
        public List<TFileInfo> GetFileInfo()
        {
            DBHelper helper = new DBHelper();
            List<TFileInfo> list = helper.GetUpdateFileInfo();
            return list;
        }

        [WebMethod]
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="ids">文件的Id</param>
        /// <returns></returns>
        public bool DeleteFile(params int[] ids)
        {
            // Disk files are removed first, then all rows in one call; the method returns true
            // whatever DBHelper.DeleteFile reports.
            DBHelper helper = new DBHelper();
            for (int i = 0; i < ids.Length; i++)
            {
                var re = helper.GetUpdateFileById(ids[i]);
                string s = Common.UpdatePath + re.RelativePath + re.FileName;
                // A missing disk file is skipped, so its record can still be deleted.
                if (File.Exists(s))
                {
                    File.Delete(s);
                }
            }
            helper.DeleteFile(ids);
            return true;
        }
    }
}
