/*
 * Extension methods that walk a TreeView depth first, stopping at the first node a predicate
 * accepts, and that build a tree from a flat list. The general builder takes caller tests for root
 * and child items plus a node factory; the ITreeModel overload builds these from Id, PId and
 * Caption, so children link to their parents through each node's Name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelvaZa.Win.Extend
{
    public static class TreeViewExFunc
    {
        /// <summary>
        /// 可以用来查找
        /// </summary>
        public static bool LoopTreeNode(this TreeView tv, Func<TreeNode, bool> FindHandle)
        {
            //顶下往上循环
            foreach (var item in tv.Nodes)
            {
                // Each top-level node is tested before its descendants. The walk stops at the
                // first true.
                if (FindHandle != null && FindHandle((TreeNode)item)) return true;
                // Descends into this node's children; a true returned from below ends the whole
                // walk.
                if (LoopTreeNode((TreeNode)item, FindHandle)) return true;
            }
            return false;
        }
        /// <summary>
        /// 可以用来查找
        /// </summary>
        public static bool LoopTreeNode(this TreeNode rootNode, Func<TreeNode, bool> FindHandle)
        {
            // Tests only the children of rootNode, not rootNode itself, each one before its own
            // subtree.
            foreach (TreeNode node in rootNode.Nodes)
            {
                //执行回调
                if (FindHandle != null && FindHandle(node)) return true;

                if (LoopTreeNode(node, FindHandle)) return true;
            }
            return false;
        }
        /// <summary>
        /// 初始化树的数据
        /// </summary>
        public static void InitTreeViewData<T>(this TreeView tv, List<T> treeData, Func<T, bool> IsRootNode, Func<T, TreeNode, bool> IsSubNode, Func<T, TreeNode> CreateNode)
        {
            // Existing nodes are cleared first; a null list leaves the tree empty.
            tv.Nodes.Clear();
            if (treeData == null) return;
            foreach (var item in treeData)
            {
                if (IsRootNode(item))
                {
                    TreeNode rootNode = CreateNode(item);
                    tv.Nodes.Add(rootNode);
                    //加载子项
                    LoadSubMenu(rootNode);
                }
            }
            //加载子菜单
            void LoadSubMenu(TreeNode pNode)
            {
                // Every level rescans the whole list; each item that matches the parent is
                // created, added under it, and then gets its own children loaded. Example: with A
                // a root, B a child of A and C a child of B, the tree becomes A > B > C.
                foreach (var item in treeData)
                {
                    //确保是该节点的子节点
                    if (IsSubNode(item, pNode))
                    {
                        var node = CreateNode(item);
                        pNode.Nodes.Add(node);
                        LoadSubMenu(node);
                    }
                }
            }
        }

        public static void InitTreeViewData<TData>(this TreeView tv, List<TData> treeData, Action<TreeNode, TData> OnNodeAdded = null) where TData : SelvaZa.Utils.ITreeModel
        {
            // An item is a root when its PId is empty and a child when its PId equals the parent
            // node's Name, which the factory sets to the model's Id.
            bool IsRootNode(TData m) => SelvaZa.Utils.Helpers.StringHelper.IsEmpty(m.PId);
            bool IsSubNode(TData m, TreeNode pNode) => m.PId == pNode.Name;
            tv.InitTreeViewData<TData>(treeData, IsRootNode, IsSubNode, ((model) =>
                {
                    TreeNode node = new TreeNode();
                    node.Name = model.Id;
                    node.Text = model.Caption;
                    node.Tag = model;

                    // The callback runs after Name, Text and Tag are set but before the node is
                    // added to the tree.
                    OnNodeAdded?.Invoke(node, model);
                    return node;
                }));
        }
    }
}
