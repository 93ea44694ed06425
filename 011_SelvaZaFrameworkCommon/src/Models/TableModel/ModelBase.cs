namespace SelvaZa.Framework.Common.Models.TableModel
{
    /// <summary>
    /// 所有表(视图)实体类的基类
    /// 实体的类名即表名,每个可读写的公共属性对应同名字段(见ModelAnalyReflect)
    /// </summary>
    public abstract class ModelBase
    {
    }
}
