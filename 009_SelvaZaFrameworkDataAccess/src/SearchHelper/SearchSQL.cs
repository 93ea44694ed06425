/*
 * SQL search type that only adds Clone: a new instance receives this object's state through
 * CloneISearch.
 */
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    class SearchSQL : ISearch
    {
        public override SelvaZa.Framework.Common.Models.ISearch Clone()
        {
            SearchSQL newObj = new SearchSQL();
            this.CloneISearch(newObj);
            return newObj;
        }
    }
}
