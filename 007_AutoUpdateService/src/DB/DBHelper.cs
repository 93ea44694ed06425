/*
 * Wraps database access for the file table through one lazily created DaBase per helper.
 * ReleaseFile is an upsert keyed on file name plus relative path: a matching row gets its version
 * raised and metadata refreshed, otherwise a new row starts at version 1. The other methods read
 * all rows, read one by id, or delete by ids.
 */
using System;
using System.Collections.Generic;
using AutoUpdateService.Model;
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.DataAccess.BLL;

namespace AutoUpdateService.DB
{
    public class DBHelper
    {
        private DaBase _DaObj;
        public DaBase DaObj
        {
            get
            {
                // Created on first access and reused for later calls on the same helper.
                if (_DaObj == null)
                    _DaObj = new DaBase();
                return _DaObj;
            }
        }

        public bool ReleaseFile(string relativePath, string fileName, 
            DateTime fileLastTime, long fileLength, string asmVersion)
        {
            var whereS = DaObj.CreateSearch();
            whereS.Add("FileName").Equal(fileName).And("RelativePath").Equal(relativePath);
            var list = DaObj.GetList<TFileInfo>(whereS);
            TFileInfo model = null;
            // If several rows match, only the first one returned is updated.
            if (list != null && list.Count > 0)
            {
                model = list[0];
                // Example: a row at version 3 becomes version 4.
                model.FileVersion += 1;
                model.LastTime = DateTime.Now;
                model.FileLength = fileLength;
                model.FileLastTime = fileLastTime;
                model.AssemblyVersion = asmVersion;
                // Only the listed columns are written; AddTime, IsDel, name and path keep their
                // stored values.
                DaObj.Update<TFileInfo>(model, "LastTime", "FileVersion", "FileLength", "FileLastTime", "AssemblyVersion");
            }
            else
            {
                model = new TFileInfo();
                model.AddTime = DateTime.Now;
                model.LastTime = DateTime.Now;
                model.FileLastTime = fileLastTime;
                model.FileLength = fileLength;
                model.RelativePath = relativePath;
                model.FileName = fileName;
                model.FileVersion = 1;
                model.IsDel = false;
                model.AssemblyVersion = asmVersion;
                DaObj.Add<TFileInfo>(model);
            }
            // Both branches return true.
            return true;
        }

        public List<TFileInfo> GetUpdateFileInfo()
        {
            List<TFileInfo> list = null;
            list = DaObj.GetList<TFileInfo>();


            return list;
        }

        public TFileInfo GetUpdateFileById(long id)
        {
            var re = DaObj.GetModel<TFileInfo>(id);
            return re;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="id">文件ID</param>
        /// <returns></returns>
        public bool DeleteFile(params int[] id)
        {
            int re = DaObj.Delete<TFileInfo>(id);
            // Example: three ids with two rows deleted returns false.
            return re == id.Length;
        }
    }
}
