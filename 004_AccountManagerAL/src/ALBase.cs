using System;
using System.Security.Cryptography;
using AccountManager.TableModel.Model;
using SelvaZa.Framework.DataAccess;

namespace AccountManager.AL
{
    /// <summary>
    /// 账户业务逻辑层 基类
    /// </summary>
    public class ALBase
    {
        /// <summary>
        /// 账户类 数据库对象
        /// </summary>
        public DACommon DA;

        /// <summary>
        /// 通用查询对象
        /// </summary>
        SelvaZa.Framework.Common.Models.ISearch _CommonSearchObj;

        /// <summary>
        /// 初始方法 默认构造函数
        /// </summary>
        public ALBase()
        {
            // Every instance owns its own DACommon, so transactions and the shared search object
            // are never shared between instances.
            DA = new DACommon();
            // CommonSearch is reused by every method in the subclass and each one must Clear it
            // first, or earlier conditions carry over.
            _CommonSearchObj = DA.CreateSearch();
        }
        /// <summary>
        /// 分页通用查询对象
        /// </summary>
        public SelvaZa.Framework.Common.Models.ISearch CommonSearch
        {
            get { return _CommonSearchObj; }
        }

        /// <summary>
        /// 返回Guid
        /// </summary>
        /// <returns></returns>
        public string GetGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Local clock time; AddTime, LastTime and ConsumeDate are all stamped with it.
        /// </summary>
        public DateTime GetNowTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 密码哈希: 每个密码一个随机盐, PBKDF2(SHA256) 求哈希, 存为 "盐$哈希"(Base64, 共 69 个字符)
        /// </summary>
        public string HashPassword(string pwd)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(pwd, 16, 100000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.Salt) + "$" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        /// <summary>
        /// 检查密码与存储的 "盐$哈希" 是否相符
        /// </summary>
        public bool CheckPassword(string pwd, string storedPwd)
        {
            //旧程序存的明文密码(至多 50 个字符, 没有盐)按明文比较
            if (storedPwd == null || storedPwd.Length != 69) return pwd != null && pwd == storedPwd;
            using (var pbkdf2 = new Rfc2898DeriveBytes(pwd, Convert.FromBase64String(storedPwd.Substring(0, 24)), 100000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32)) == storedPwd.Substring(25);
            }
        }

        /// <summary>
        /// 创建一个查询对象
        /// </summary>
        /// <returns></returns>
        public SelvaZa.Framework.Common.Models.ISearch CreateSearch()
        {
            return DA.CreateSearch();
        }
    }
}
