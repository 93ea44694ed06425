/*
 * OLE DB search type whose only addition is Clone: it builds a new instance and lets CloneISearch
 * copy the current state into it.
 */
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    public class SearchOleDb : ISearch
    {
        public override SelvaZa.Framework.Common.Models.ISearch Clone()
        {
            SearchOleDb newObj = new SearchOleDb();
            this.CloneISearch(newObj);
            return newObj;
        }
    }
}
