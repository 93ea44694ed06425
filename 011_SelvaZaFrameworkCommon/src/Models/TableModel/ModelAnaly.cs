using System.Collections.Generic;

namespace SelvaZa.Framework.Common.Models.TableModel
{
    /// <summary>
    /// 实体类分析:取表名及属性对应的字段说明
    /// </summary>
    public abstract class ModelAnaly
    {
        /// <summary>
        /// 取实体对应的表名
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <returns>表名</returns>
        public abstract string GetTableName<T>() where T : ModelBase, new();

        /// <summary>
        /// 取实体的字段说明:属性名 - 字段说明(按属性的声明顺序)
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <returns>属性名与字段说明</returns>
        public abstract Dictionary<string, ModelAttribute> GetModelAttribute<T>() where T : ModelBase, new();
    }
}
