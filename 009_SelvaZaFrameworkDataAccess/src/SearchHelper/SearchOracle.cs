/*
 * Oracle search object; Clone makes a new instance and copies the current search state into it
 * through CloneISearch.
 */
namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    using System.Runtime.CompilerServices;
    using SelvaZa.Framework.Common.Models;

    internal class SearchOracle : ISearch
    {
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override ISearch Clone()
        {
            SearchOracle s = new SearchOracle();
            this.CloneISearch(s);
            return s;
        }
    }
}
