namespace SelvaZa.Win.MenuRole
{
    /// <summary>
    /// 菜单树的图标在 imageList1 中的序号（0 为分类的默认图标 org.png）
    /// </summary>
    internal enum MenuTreeIconIndex
    {
        /// <summary>
        /// 菜单项目（house.png）
        /// </summary>
        MenuIcon = 1,
        /// <summary>
        /// 工具栏菜单节点（tool1.png）
        /// </summary>
        ToolIcon = 2,
    }
}
