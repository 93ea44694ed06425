/*
 * Turns a CheckBox into an edit field whose display value and stored value are both its checked
 * state, and tracks whether that state has changed since the last reset.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelvaZa.Win.Module;

namespace SelvaZa.Win.Controls
{
    /// <summary>
    /// 编辑复选框：显示值与存储值都是 Checked（bool），供 DCM 映射实体的 bool 字段
    /// </summary>
    public class EditCheckBox : CheckBox, IEditDCM
    {
        #region 值

        /// <summary>
        /// 显示值（Checked）；null 与 DBNull 为 false
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DisplayItem
        {
            get { return Checked; }
            // Any non-null value other than DBNull goes through Convert.ToBoolean, so "true" or 1
            // checks the box, while "abc" throws a FormatException.
            set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        /// <summary>
        /// 存储值（与显示值相同）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ValueItem
        {
            get { return DisplayItem; }
            set { DisplayItem = value; }
        }

        #endregion

        #region 改过的标记

        /// <summary>
        /// 自上次 SetDefault 以来是否改过
        /// </summary>
        [Browsable(false)]
        public bool IsDisplayChanged { get; private set; }

        /// <summary>
        /// 与 IsDisplayChanged 相同
        /// </summary>
        [Browsable(false)]
        public bool IsValueChanged
        {
            get { return IsDisplayChanged; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            // This is set on every change, including changes made in code through DisplayItem or
            // ValueItem, so the flag means "changed since SetDefault", not "changed by the user".
            IsDisplayChanged = true;
            base.OnCheckedChanged(e);
        }

        /// <summary>
        /// 取消勾选，并清除改过的标记
        /// </summary>
        public void SetDefault()
        {
            // Checked is cleared before the flag, because unchecking a checked box raises
            // OnCheckedChanged, which sets the flag again.
            Checked = false;
            IsDisplayChanged = false;
        }

        #endregion
    }
}
