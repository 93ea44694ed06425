/*
 * SQLite search type that only adds Clone: a new instance receives this object's state through
 * CloneISearch.
 */
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    class SearchSQLite : ISearch
    {
        public override SelvaZa.Framework.Common.Models.ISearch Clone()
        {
            SearchSQLite newObj = new SearchSQLite();
            this.CloneISearch(newObj);
            return newObj;
        }
    }
}
