namespace SelvaZa.Framework.DataAccess.ModelComponents
{
    /// <summary>
    /// 实体组件命名空间(DalBase引用它;实体与表、字段的对应由
    /// SelvaZa.Framework.Common.Models.TableModel.ModelAnalyReflect解析,本命名空间没有其他成员)
    /// </summary>
    internal static class ModelComponentsInfo
    {
    }
}
