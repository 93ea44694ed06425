/*
 * Supplies shared configuration objects: each CreateModelAnaly call returns a new reflection-based
 * ModelAnaly, while GetMainConnStr returns null.
 */
using SelvaZa.Framework.Common.Models.TableModel;
using SelvaZa.Framework.Common;
using SelvaZa.Framework.Common.Models.ProcedureModel;

namespace SelvaZa.Framework.DataAccess
{
    public class ConfigFactory
    {
        /// <summary>
        /// 创建实体类分析对象
        /// </summary>
        /// <returns></returns>
        public static ModelAnaly CreateModelAnaly()
        {
            return new ModelAnalyReflect();
        }

        public static string GetMainConnStr()
        {
            return null;
        }
    }
}
