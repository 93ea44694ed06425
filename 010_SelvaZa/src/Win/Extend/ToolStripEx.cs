/*
 * Extension helpers that pass each item in a ToolStrip's Items collection to a callback, for one
 * strip or for several strips in argument order.
 */
using System;
using System.Windows.Forms;

namespace SelvaZa.Win.Extend
{
    public static class ToolStripEx
    {
        public static void LoopItem(this ToolStrip ts, Action<ToolStripItem> ItemHandle)
        {
            foreach (ToolStripItem item in ts.Items)
            {
                ItemHandle(item);
            }
        }
        /// <summary>
        /// Each strip goes through the single-strip overload; only top-level items are visited, not
        /// drop-down children.
        /// </summary>
        public static void LoopItem(Action<ToolStripItem> ItemHandle, params ToolStrip[] ts)
        {
            foreach (var item in ts)
            {
                LoopItem(item, ItemHandle);
            }
        }
    }
}
