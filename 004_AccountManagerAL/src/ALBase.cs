using System;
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
        /// 创建一个查询对象
        /// </summary>
        /// <returns></returns>
        public SelvaZa.Framework.Common.Models.ISearch CreateSearch()
        {
            return DA.CreateSearch();
        }
    }
}
