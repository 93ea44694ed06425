/*
 * Turns a TextBox into an edit field that keeps the shown text and a separate stored value, with
 * one changed flag for each; SetDefault resets both values and both flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelvaZa.Win.Module;

namespace SelvaZa.Win.Controls
{
    /// <summary>
    /// 编辑文本框：Text 为显示值，ValueItem 为存储值（如 ComboxGrid 选中行的编号）
    /// </summary>
    public class EditText : TextBox, IEditDCM
    {
        #region 值

        private object _ValueItem;

        /// <summary>
        /// 存储值
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ValueItem
        {
            get { return _ValueItem; }
            set
            {
                _ValueItem = value;
                // This is set on every assignment, even when the same value is assigned again.
                IsValueChanged = true;
            }
        }

        /// <summary>
        /// 显示值（即 Text）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DisplayItem
        {
            get { return Text; }
            // Null becomes an empty string, so the text box never holds null.
            set { Text = value?.ToString() ?? string.Empty; }
        }

        #endregion

        #region 改过的标记

        /// <summary>
        /// 显示值自上次 SetDefault 以来是否改过
        /// </summary>
        [Browsable(false)]
        public bool IsDisplayChanged { get; private set; }

        /// <summary>
        /// 存储值自上次 SetDefault 以来是否改过
        /// </summary>
        [Browsable(false)]
        public bool IsValueChanged { get; private set; }

        protected override void OnTextChanged(EventArgs e)
        {
            IsDisplayChanged = true;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 清空显示值与存储值，并清除改过的标记
        /// </summary>
        public void SetDefault()
        {
            // Both values are cleared before the flags are reset, because setting Text raises
            // OnTextChanged, which would set IsDisplayChanged again; the field is written directly
            // so that the ValueItem setter does not set IsValueChanged.
            Text = string.Empty;
            _ValueItem = null;
            IsDisplayChanged = false;
            IsValueChanged = false;
        }

        #endregion
    }
}
