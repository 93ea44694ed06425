/*
 * Extension on FrmBase that splits the form's ControlRightsArgs at semicolons and, for each entry,
 * walks a dot-separated control path from the form, then sets Enabled and Visible to the entry's
 * boolean.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelvaZa.Utils.Helpers;

namespace SelvaZa.Win
{
    /// <summary>
    /// 控件权限
    /// 没有权限 隐藏，禁用
    /// </summary>
    public static class ControlRights
    {
        /// <summary>
        /// 初始化控件权限
        /// </summary>
        public static void InitControlRights(this FrmBase frm)
        {
            string _rightArray = frm.ControlRightsArgs;
            if (StringHelper.IsEmpty(_rightArray)) return;
            foreach (string item in StringHelper.SplitByNotEmpty(_rightArray, ";"))
            {
                string controlType = item.Substring(0, 1);
                // Remove(0, 2) drops the type letter and the next character; the rest must contain
                // a colon.
                string[] controlInfo = StringHelper.SplitByNotEmpty(item.Remove(0, 2), ":");
                string[] path = StringHelper.SplitByNotEmpty(controlInfo[0], ".");
                bool controlValue = StringHelper.StringEquals(controlInfo[1], "true");
                Control ctrl = frm;
                foreach (string ctrlName in path)
                {
                    // Each name must exist under the control reached so far; an unknown key yields
                    // null, which is then dereferenced.
                    ctrl = ctrl.Controls[ctrlName];
                    if (controlType == "A")
                    {
                        ToolStrip ts = ctrl as ToolStrip;
                        if (ts != null)
                        {
                            // A entries stop at the first ToolStrip on the path and use the last
                            // segment as its item name: path tsMain.btnSave with false disables
                            // and hides btnSave.
                            string subStrip = path[path.Length - 1];
                            ts.Items[subStrip].Enabled = controlValue;
                            ts.Items[subStrip].Visible = controlValue;
                            break;
                        }
                    }
                }
                if (controlType == "B")
                {
                    ctrl.Enabled = controlValue;
                    ctrl.Visible = controlValue;
                }
            }
        }
    }
}
