/*
 * Table model for a client record: an identity primary key plus the client's name and its
 * computer's name.
 */
using SelvaZa.Framework.Common.Models.TableModel;

namespace AutoUpdateService.Model
{
    public class TClientInfo : ModelBase
    {
        [ModelAttribute(IsPrimaryKey = true, IsIdentity = true)]
        public int Id
        {
            get;
            set;
        }

        public string ClientName
        {
            get;
            set;
        }

        public string ComputerName
        {
            get;
            set;
        }
    }
}
