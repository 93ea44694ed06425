using System.Linq;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    public class SearchSQL : Search
    {
        public override void GeneratePageSQLTextAndParam(int onePageCount, int pageNo, int recordCount, out string pageSQlText, out string pageCountText)
        {
            this.BuildSQLTextObj.GeneratePageSQLTextAndParam(this.TableType, onePageCount, pageNo, recordCount, this.SqlWhere, this.DbParams, this.OrderBy, out pageSQlText, this.SelectFields);
            // The count reuses top-N capped at CountMaxLimit. Row order does not affect a count,
            // so no order by is passed.
            this.BuildSQLTextObj.GenerateTopCountSQLText(this.TableType, this.CountMaxLimit, this.SqlWhere, this.DbParams, string.Empty, out pageCountText, null);
            // The derived table needs an alias, hence the T.
            pageCountText = string.Format("Select Count(1) From ({0}) T", pageCountText);
        }
    }
}
