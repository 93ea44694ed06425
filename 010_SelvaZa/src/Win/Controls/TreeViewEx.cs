using System;
using System.Drawing;
using System.Windows.Forms;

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
            TreeNode targetNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            MoveNode(moveNode, targetNode);
        }

        /// <summary>
        /// 把节点移到目标节点的子节点之后；目标为空、为自身或自身的下级时不移动
        /// </summary>
        private void MoveNode(TreeNode moveNode, TreeNode targetNode)
        {
            if (moveNode == null || targetNode == null || moveNode.TreeView != this) return;
            for (TreeNode n = targetNode; n != null; n = n.Parent)
            {
                if (n == moveNode) return;
            }
            if (DropNodeBefore != null && !DropNodeBefore(moveNode, targetNode)) return;
            moveNode.Remove();
            targetNode.Nodes.Add(moveNode);
            targetNode.Expand();
            SelectedNode = moveNode;
        }

        #endregion
    }
}
