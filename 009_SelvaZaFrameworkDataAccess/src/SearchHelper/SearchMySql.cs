/*
 * Provides the MySql variant of ISearch, whose Clone creates a new SearchMySql and passes it to
 * the base CloneISearch to fill.
 */
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    internal class SearchMySql : ISearch
    {
        /// <summary>
        /// 根据当前SearchMySql类，返回一个克隆类
        /// </summary>
        public override ISearch Clone()
        {
            SearchMySql obj = new SearchMySql();
            CloneISearch(obj);
            return obj;
        }
    }
}
