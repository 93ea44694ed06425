using System.Linq;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.DataAccess.DAL;
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    public class SearchMySql : Search
    {
        public override void GeneratePageSQLTextAndParam(int onePageCount, int pageNo, int recordCount, out string pageSQlText, out string pageCountText)
        {
            this.BuildSQLTextObj.GeneratePageSQLTextAndParam(this.TableType, onePageCount, pageNo, recordCount, this.SqlWhere, this.DbParams, this.OrderBy, out pageSQlText, this.SelectFields);
            // The count query reuses top-N with CountMaxLimit and no ordering, so counting stops
            // at that limit.
            this.BuildSQLTextObj.GenerateTopCountSQLText(this.TableType, this.CountMaxLimit, this.SqlWhere, this.DbParams, string.Empty, out pageCountText, null);
            // MySQL requires an alias on a derived table, hence the T.
            pageCountText = string.Format("Select Count(*) From ({0}) T", pageCountText);
        }
    }
}
