/*
 * Entities and a business object for the data-access tests. DaItem and DaTag map to tables the
 * tests create, and Proc_DaItemCount binds a stored procedure's input and output. DaBll reads the
 * database type and connection string from the app config and, through SearchHandle, narrows
 * queries to one owner.
 */
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.EntityTableAttribute;
using SelvaZa.Framework.Common.Models;
using SelvaZa.Framework.Common.Models.ProcedureModel;
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.DataAccess;
using SelvaZa.Framework.DataAccess.BLL;

namespace Tests.DataAccess
{
    /// <summary>
    /// 测试表:自增主键(增加时不写入)
    /// </summary>
    public class DaItem : ModelBase
    {
        [ModelAttribute(IsPrimaryKey = true, IsIdentity = true)]
        public long Id { get; set; }
        public string Name { get; set; }
        public int Qty { get; set; }
        public decimal Price { get; set; }
        public bool IsDel { get; set; }
        public string OwnerId { get; set; }
    }

    /// <summary>
    /// 测试表:与AccountManager的表实体一样,只有EntityField名称,以Id为主键
    /// </summary>
    [EntityTable("da_tag")]
    public class DaTag : ModelBase
    {
        [EntityField("id")]
        public string Id { get; set; }
        [EntityField("tag_name")]
        public string TagName { get; set; }
    }

    /// <summary>
    /// DaItem的视图:可空类型的属性
    /// </summary>
    public class DaItemNull : ModelBase
    {
        public long Id { get; set; }
        public int? Qty { get; set; }
        public decimal? Price { get; set; }
    }

    /// <summary>
    /// 枚举条件按数值查询
    /// </summary>
    public enum DaQty { Four = 4, Six = 6 }

    /// <summary>
    /// 存储过程DaItemCount(in MinQty, out Total)
    /// </summary>
    public class Proc_DaItemCount : ProcedureObjBase
    {
        public int MinQty { get; set; }
        /// <summary>
        /// Marked as out, so its value is filled from the procedure after the call; with MinQty 5
        /// on the test rows, Total comes back as 3.
        /// </summary>
        [ProcedureOutParam]
        public int Total { get; set; }
    }

    /// <summary>
    /// 与AccountManager的DACommon一样:数据库类型与连接串取自配置文件,查询前加上所属条件
    /// </summary>
    public class DaBll : BLLBase
    {
        /// <summary>
        /// Both statics are read once, when DaBll is first used. The named-connection constructor
        /// looks its string up per instance, and an unknown name only fails on the first database
        /// call.
        /// </summary>
        static DatabaseTypeEnum DBType = ConvertData.StringToEnum<DatabaseTypeEnum>(Configurations.GetAppSettings("TestDatabaseType"));
        static string ConnStr = Configurations.GetConnectString("TestMySql");

        /// <summary>
        /// 不为空时,查询只看该所属的记录与已删除的记录
        /// </summary>
        public string OwnerId;

        public DaBll() : base(DBType, ConnStr) { }

        public DaBll(string connName) : base(DBType, Configurations.GetConnectString(connName)) { }

        public override void SearchHandle<TModel>(ref ISearch wh)
        {
            // Example: with OwnerId "a", cherry marked deleted and a search of Qty>=4, the added
            // pair keeps banana, cherry and elder, three rows in all.
            if (wh == null || OwnerId == null) return;
            wh.AddGroup().And().BracketLeft("OwnerId").Equal(OwnerId);
            wh.Or("IsDel").Equal(true);
            wh.BracketRight();
        }
    }
}
