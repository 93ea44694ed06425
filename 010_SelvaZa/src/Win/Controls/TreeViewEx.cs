/*
 * Adds drag-and-drop of nodes within the tree, lookup and selection by node name, a single-check
 * mode and owner-drawn highlighted text. A drag starts in OnItemDrag with the TreeNode as data.
 * OnDragEnter and OnDragOver allow only a Move of a TreeNode. OnDragDrop finds the node under the
 * cursor and passes both nodes to MoveNode, which checks the move, asks DropNodeBefore and then
 * moves the node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaZa.Win.Extend;

namespace SelvaZa.Win.Controls
{
    /// <summary>
    /// 树：可用鼠标把节点拖到另一节点下，放下前由 DropNodeBefore 决定是否移动
    /// </summary>
    public class TreeViewEx : TreeView
    {
        #region 拖动节点

        /// <summary>
        /// 是否允许拖动节点
        /// </summary>
        public bool AllowDropNode
        {
            get { return AllowDrop; }
            set { AllowDrop = value; }
        }

        /// <summary>
        /// 节点放下之前发生（移动的节点，目标节点），返回 false 时不移动
        /// </summary>
        public event Func<TreeNode, TreeNode, bool> DropNodeBefore;

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // The node itself is the drag data, so OnDragEnter also accepts a TreeNode dragged
            // from another tree; MoveNode then ignores it because its TreeView differs.
            if (AllowDropNode && e.Item is TreeNode node) DoDragDrop(node, DragDropEffects.Move);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = AllowDropNode && e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = AllowDropNode && e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (!AllowDropNode) return;
            TreeNode moveNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            // e.X and e.Y are screen coordinates, hence PointToClient; a drop on empty space gives
            // null, and MoveNode then does nothing.
            TreeNode targetNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            MoveNode(moveNode, targetNode);
        }

        /// <summary>
        /// 把节点移到目标节点的子节点之后；目标为空、为自身或自身的下级时不移动
        /// </summary>
        private void MoveNode(TreeNode moveNode, TreeNode targetNode)
        {
            if (moveNode == null || targetNode == null || moveNode.TreeView != this) return;
            // This walks up from the target to the root. Example: moving A onto its grandchild C
            // (A, B, C) meets A on the way up and stops, because a node cannot become its own
            // descendant.
            for (TreeNode n = targetNode; n != null; n = n.Parent)
            {
                if (n == moveNode) return;
            }
            // The handler runs only after the checks above, so it never sees such a move; when
            // several handlers are attached, the value returned by the last one decides.
            if (DropNodeBefore != null && !DropNodeBefore(moveNode, targetNode)) return;
            moveNode.Remove();
            targetNode.Nodes.Add(moveNode);
            targetNode.Expand();
            SelectedNode = moveNode;
        }

        #endregion

        #region 选中与勾选

        /// <summary>
        /// 按节点名（Name）在所有层级中查找并选中节点（会引发 AfterSelect）；找不到时不改变选中
        /// </summary>
        /// <param name="nodeName">节点名</param>
        /// <param name="isExpand">是否展开选中的节点</param>
        public TreeNode SetSelectedNode(string nodeName, bool isExpand)
        {
            // Find with true searches all levels; with duplicate names, the first element of the
            // result is selected.
            TreeNode[] nodes = string.IsNullOrEmpty(nodeName) ? new TreeNode[0] : Nodes.Find(nodeName, true);
            if (nodes.Length == 0) return null;
            SelectedNode = nodes[0];
            if (isExpand) nodes[0].Expand();
            return nodes[0];
        }

        /// <summary>
        /// 显示复选框时是否只能勾选一个节点（勾选一个时取消其他节点的勾选）
        /// </summary>
        public bool IsSingleChecked { get; set; }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (IsSingleChecked && e.Node.Checked)
            {
                this.LoopTreeNode(node =>
                {
                    // Unchecking another node raises OnAfterCheck again, but for an unchecked
                    // node, so the condition above is false and the recursion stops there.
                    if (node != e.Node && node.Checked) node.Checked = false;
                    return false;
                });
                foreach (TreeNode node in Nodes)
                {
                    if (node != e.Node && node.Checked) node.Checked = false;
                }
            }
            base.OnAfterCheck(e);
        }

        #endregion

        #region 绘制

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            // OwnerDrawText 时由本控件画文字：选中的节点失去焦点后仍以高亮色显示
            if (DrawMode != TreeViewDrawMode.OwnerDrawText || e.DrawDefault || e.Bounds.IsEmpty) return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            // A node without its own color falls back to the tree's ForeColor.
            Color foreColor = selected ? SystemColors.HighlightText : (e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor);
            if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds, foreColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
        }

        #endregion
    }
}
