/*
 * Serves published files to update clients: GetFileList returns metadata for every file record,
 * and GetFile returns one byte range of a file found by its record id. A client fetches a whole
 * file by calling GetFile repeatedly with advancing start positions. Each call opens, reads and
 * closes the file by itself, so nothing is kept between requests.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.Services;

using AutoUpdateService.DB;

using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.Common.Models.TableModel;

using AutoUpdateService.ClientModel;
using AutoUpdateService.Model;

namespace AutoUpdateService
{
    /// <summary>
    /// UpdateServer 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UpdateServer : System.Web.Services.WebService
    {

        /// <summary>
        /// 远程读取文件的指定部分
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="startPosition"></param>
        /// <param name="readLength"></param>
        /// <returns></returns>
        private byte[] GetFileStream(string fileName, int startPosition, int readLength)
        {
            byte[] result = null;
            //创建一个对象，以流的方式读取文件，这样就不会死锁
            FileStream fs = new FileStream(fileName,
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                // Clamps the read to the file's end: for a 1000-byte file, start 800 with length
                // 400 yields 200 bytes, and start 1200 yields an empty array.
                if (fs.Length < startPosition + readLength)
                    readLength = (int)System.Math.Max(0, fs.Length - startPosition);
                //创建一个缓冲区
                result = new byte[readLength];
                fs.Position = startPosition;
                fs.Read(result, 0, readLength);
                return result;
            }
            finally
            {
                // Runs even when positioning or reading throws, so the file handle is released.
                if (fs != null)
                    fs.Dispose();
            }
        }
        
        [WebMethod]
        public List<FileInfoModel> GetFileList()
        {
            DBHelper helper = new DBHelper();
            List<TFileInfo> list = helper.GetUpdateFileInfo();
            var re2 = new List<FileInfoModel>();
            //没有文件时 GetList 返回 null
            if (list == null) return re2;
            foreach (var item in list)
            {
                // AssemblyVersion is not copied, so clients receive null for it.
                re2.Add(new FileInfoModel
                {
                    FileId = item.Id,
                    FileName = item.FileName,
                    FileVersion = item.FileVersion,
                    FileLength = item.FileLength,
                    FileLastTime = item.FileLastTime,
                    RelativePath = item.RelativePath
                });
            }
            return re2;
        }

        /// <summary>
        /// 从文件服务器读取文件
        /// </summary>
        /// <param name="rfm"></param>
        /// <returns></returns>
        [WebMethod]
        public byte[] GetFile(RequestFileModel rfm)
        {
            byte[] result = null;
            DBHelper helper = new DBHelper();
            // The file path comes from the stored record, not from the request.
            TFileInfo model = helper.GetUpdateFileById(rfm.FileId);

            // Adds the separator before the file name: relative path "bin" gives the update path
            // followed by "bin\".
            string s = Common.UpdatePath + model.RelativePath;
            if (!string.IsNullOrEmpty(s) && s.Substring(s.Length - 1) != "\\")
                s += @"\";

            result = GetFileStream(s + model.FileName, rfm.StartPosition, rfm.ReadFileLength);

            return result;
        }
    }
}
