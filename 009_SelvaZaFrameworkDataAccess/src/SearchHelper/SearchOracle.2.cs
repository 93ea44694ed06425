using System.Linq;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Models;

namespace SelvaZa.Framework.DataAccess.SearchHelper
{
    public class SearchOracle : Search
    {
        public override void GeneratePageSQLTextAndParam(int onePageCount, int pageNo, int recordCount, out string pageSQlText, out string pageCountText)
        {
            // The page query and the count query are built from the same filter and parameters, so
            // they describe the same rows.
            this.BuildSQLTextObj.GeneratePageSQLTextAndParam(this.TableType, onePageCount, pageNo, recordCount, this.SqlWhere, this.DbParams, this.OrderBy, out pageSQlText, this.SelectFields);
            this.BuildSQLTextObj.GenerateTopCountSQLText(this.TableType, this.CountMaxLimit, this.SqlWhere, this.DbParams, string.Empty, out pageCountText, null);
            // Counts at most CountMaxLimit rows, through the derived table T.
            pageCountText = string.Format("Select Count(1) From ({0}) T", pageCountText);
        }
    }
}
