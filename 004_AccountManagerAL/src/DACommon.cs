/*
 * Connects the data layer to the configured database and narrows queries to the logged-in
 * operator. The constructor passes a static database type and connection string to BLLBase.
 * SearchHandle overrides the base hook: for five model types it wraps an operator condition around
 * the search, then hands it to the base implementation.
 */
using System;
using System.Collections.Generic;
using SelvaZa.Framework.DataAccess.BLL;
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.Common;
using AccountManager.Runtime;
using AccountManager.TableModel.Model;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.Common.Models.TableModel;

namespace AccountManager.AL
{
    /// <summary>
    /// 数据库访问基类
    /// </summary>
    public class DACommon:BLLBase
    {
        /// <summary>
        /// These are read once per process from the DatabaseType app setting and the "Main"
        /// connection string, and are shared by every instance.
        /// </summary>
        static DatabaseTypeEnum DBType = ConvertData.StringToEnum<DatabaseTypeEnum>(Configurations.GetAppSettings("DatabaseType"));
        static string ConnStr = Configurations.GetConnectString("Main");

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DACommon()
            : base(DBType, ConnStr)
        {
            // The type list is static, so only the first instance fills it.
            if (_SearchOperatorIdList == null)
            {
                _SearchOperatorIdList = new List<Type>();
                _SearchOperatorIdList.Add(typeof(VConsume));
                _SearchOperatorIdList.Add(typeof(TConsumeType));
                _SearchOperatorIdList.Add(typeof(TConsume));
                _SearchOperatorIdList.Add(typeof(TAccount));
                _SearchOperatorIdList.Add(typeof(VConsumeType));
            }
        }

        static List<Type> _SearchOperatorIdList;

        /// <summary>
        /// 对查询器进行加工
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="wh"></param>
        public override void SearchHandle<TModel>(ref SelvaZa.Framework.Common.Models.ISearch wh)
        {
            // A null search returns at once, without the base handling.
            if(wh==null)return;
            Type modelType = typeof(TModel);

            if (_SearchOperatorIdList.Exists(s => s == modelType))
            {
                wh.AddGroup().And().BracketLeft("OperatorId")
                    .Equal(LoginInfo.OperatorId);

                // For consume types the bracket becomes (OperatorId = current OR IsPublic = true),
                // and for managers it also adds OR IsPublic = false, so managers see types with
                // either flag value.
                if (modelType == typeof(VConsumeType) || modelType == typeof(TConsumeType))
                {
                    wh.Or("IsPublic").Equal(true);
                    if (LoginInfo.IsManager)
                    {
                        wh.Or("IsPublic").Equal(false);
                    }
                }
                wh.BracketRight();
            }
            
            base.SearchHandle<TModel>(ref wh);
        }
    }
}
