namespace SelvaZa.Utils
{
    /// <summary>
    /// 树节点数据（Id 为节点名，PId 为上级的 Id，为空时是顶级节点，Caption 为显示的标题）
    /// </summary>
    public interface ITreeModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        string Id { get; }

        /// <summary>
        /// 上级编号
        /// </summary>
        string PId { get; }

        /// <summary>
        /// 标题
        /// </summary>
        string Caption { get; }
    }
}
