/*
 * Designer extender that gives every IEditDCM control four extra properties (IsUse, EnterIsTab,
 * ValueMember and DisplayMember) and moves data between those controls and a DataRow, a name/value
 * dictionary or an object. Each Get/Set property accessor goes through GetSetupModel, which
 * creates a SetupModel on first access and hooks the control's KeyDown, so ControlDict holds only
 * the controls that the designer or code has touched. The transfer methods loop over ControlDict,
 * skip controls whose IsUse is off, and match column, key or property names against each control's
 * two member names. A Ctrl+Alt+C and Ctrl+Alt+V pair copies and pastes these values through a
 * static dictionary shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SelvaZa.Utils.Helpers;
using SelvaZa.Win.Controls;
using SelvaZa.Win.Module;

namespace SelvaZa.Win.Extend
{
    [ProvideProperty("IsUse", typeof(Control))]
    [ProvideProperty("EnterIsTab", typeof(Control))]
    [ProvideProperty("ValueMember", typeof(Control))]
    [ProvideProperty("DisplayMember", typeof(Control))]
    public class DCM : Component, IExtenderProvider
    {
        private IContainer components;

        /// <summary>
        /// Adding itself to the container ties its disposal to that of the form's components.
        /// </summary>
        public DCM(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        private readonly Dictionary<IEditDCM, SetupModel> ControlDict = new();

        /// <summary>
        /// The designer offers the extra properties only on IEditDCM controls; GetSetupModel relies
        /// on this, because any other control casts to null there.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return extendee is IEditDCM;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #region 窗体控制扩展属性 -扩展属性

        public SetupModel GetSetupModel(Control control)
        {
            IEditDCM iDirtyObj = control as IEditDCM;

            // First access creates the model with IsUse and EnterIsTab on and both member names
            // empty, and hooks the Enter-as-Tab handling; later calls return the same model.
            if (!ControlDict.ContainsKey(iDirtyObj))
            {
                SetupModel model = new()
                {
                    BindControl = iDirtyObj,
                    IsUse = true,
                    EnterIsTab = true,
                    ValueMember = string.Empty,
                    DisplayMember = string.Empty
                };
                ControlDict[iDirtyObj] = model;

                RegisterKeyDownEvent(control);
            }
            return ControlDict[iDirtyObj];
        }

        private void RegisterKeyDownEvent(Control control)
        {
            // The handler is removed before it is added, so it is attached only once per control.
            control.KeyDown -= Control_KeyDown;
            control.KeyDown += Control_KeyDown;
        }
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like Tab when the control is registered and its EnterIsTab is on; the
            // control is focused first so the Tab starts from it.
            if (e.KeyCode == Keys.Return)
            {
                IEditDCM edc = sender as IEditDCM;
                if (ControlDict.ContainsKey(edc) && ControlDict[edc].EnterIsTab)
                {
                    Control control = edc as Control;
                    if (control != null)
                    {
                        control.Focus();
                        SendKeys.Send("{Tab}");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 将控件数据写入DataRow
        /// </summary>
        /// <param name="dr"></param>
        public void GetDataRowByControl(ref DataRow dr)
        {
            // Writes only the values the control reports as changed (IsDisplayChanged,
            // IsValueChanged), and only into columns that the row's table has; all other columns
            // keep their content.
            if (dr == null) return;
            DataTable defDt = dr.Table;
            foreach (var item in ControlDict)
            {
                if (item.Value.IsUse)
                {
                    //表中包含显示列或者包含值列
                    if (defDt.Columns.Contains(item.Value.DisplayMember) || defDt.Columns.Contains(item.Value.ValueMember))
                    {
                        if (defDt.Columns.Contains(item.Value.DisplayMember) && item.Key.IsDisplayChanged)
                        {
                            dr[item.Value.DisplayMember] = item.Key.DisplayItem;
                        }
                        if (defDt.Columns.Contains(item.Value.ValueMember) && item.Key.IsValueChanged)
                        {
                            dr[item.Value.ValueMember] = item.Key.ValueItem;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 绑定数据到控件
        /// </summary>
        public void SetDataRowToControl(DataRow dr)
        {
            // Each registered control gets its display member and then its value member, each only
            // when the row's table has that column.
            if (dr == null) return;
            foreach (var item in ControlDict)
            {
                if (item.Value.IsUse)
                {
                    if (dr.Table.Columns.Contains(item.Value.DisplayMember))
                    {
                        // Null and DBNull leave the control unchanged instead of clearing it, as
                        // does a member name missing from the table.
                        object value = dr[item.Value.DisplayMember];
                        if (value != null && value != DBNull.Value)
                            item.Key.DisplayItem = value;
                    }
                    if (dr.Table.Columns.Contains(item.Value.ValueMember))
                    {
                        object value = dr[item.Value.ValueMember];
                        if (value != null && value != DBNull.Value)
                            item.Key.ValueItem = value;
                    }
                }
            }
        }

        public Dictionary<string, object> GetDictionaryByControl()
        {
            // Keys are the member names. The value member is written before the display member, so
            // a control that uses one name for both ends up with its display item; when two
            // controls share a name, the later one in enumeration order wins.
            Dictionary<string, object> dict = new();
            foreach (var item in ControlDict)
            {
                if (item.Value.IsUse)
                {
                    if (!StringHelper.IsEmpty(item.Value.ValueMember))
                    {
                        dict[item.Value.ValueMember] = item.Key.ValueItem;
                    }
                    if (!StringHelper.IsEmpty(item.Value.DisplayMember))
                    {
                        dict[item.Value.DisplayMember] = item.Key.DisplayItem;
                    }
                }
            }
            return dict;
        }
        public void SetControlByDictionary(Dictionary<string, object> dict)
        {
            // Members missing from dict leave their controls unchanged. Unlike the DataRow path,
            // null values are written through.
            if (dict == null) return;
            foreach (var item in ControlDict)
            {
                if (ControlDict[item.Key].IsUse)
                {
                    if (!StringHelper.IsEmpty(item.Value.ValueMember) && dict.ContainsKey(item.Value.ValueMember))
                    {
                        item.Key.ValueItem = dict[item.Value.ValueMember];
                    }
                    if (!StringHelper.IsEmpty(item.Value.DisplayMember) && dict.ContainsKey(item.Value.DisplayMember))
                    {
                        item.Key.DisplayItem = dict[item.Value.DisplayMember];
                    }
                }
            }
        }

        /// <summary>
        /// 将控件数据写入实体
        /// </summary>
        /// <param name="modelObject"></param>
        public void GetObjectByControl(object modelObject)
        {
            if (modelObject == null) return;
            // Property names are matched against member names; after the copy, each member whose
            // value came out null is reset through SetPropertyDefaultValue instead of being left
            // null.
            Dictionary<string, object> dict = GetDictionaryByControl();
            ReflectionHelper.SetPropertyValue(modelObject, dict);
            foreach (var item in dict)
            {
                //给空字段赋默认值
                if (item.Value == null) ReflectionHelper.SetPropertyDefaultValue(modelObject, item.Key);
            }
        }

        public void SetObjectToControl(object obj)
        {
            // Any object other than a DataRow is read into a property name/value dictionary and
            // applied to the controls by member name.
            if (obj is DataRow dr)
            {
                SetDataRowToControl(dr);
                return;
            }
            Dictionary<string, object> dict = ReflectionHelper.GetPropertyNameAndValue(obj);
            SetControlByDictionary(dict);
        }

        /// <summary>
        /// 给绑定的控件设置默认值
        /// </summary>
        public void SetControlValueEmpty()
        {
            // Resets only the controls whose IsUse is on, each through its own SetDefault.
            foreach (var item in ControlDict)
            {
                if (item.Value.IsUse)
                {
                    item.Key.SetDefault();
                }
            }
        }
        public IEditDCM GetEdit(string colName)
        {
            // Returns the first registered control whose display or value member matches colName
            // under StringHelper.StringEquals, whatever its IsUse; returns null when none matches.
            foreach (var item in ControlDict)
            {
                if (
                    StringHelper.StringEquals(item.Value.DisplayMember, colName)
                    || StringHelper.StringEquals(item.Value.ValueMember, colName)
                    )
                {
                    return item.Key;
                }
            }
            return null;
        }
                
        public string GetDisplayItem(string pName)
        {
            // Null when no control matches or when its display item is null.
            return GetEdit(pName)?.DisplayItem?.ToString();
        }
        public object GetValueItem(string pName)
        {
            return GetEdit(pName)?.ValueItem;
        }

        #region EditText扩展属性

        [Category("DataBind")]
        [Description("是否启用控件映射")]
        public bool GetIsUse(Control t)
        {
            // These are the designer property accessors: every read or write goes through
            // GetSetupModel, so even reading a property registers the control.
            return GetSetupModel(t).IsUse;
        }
        [Category("DataBind")]
        [Description("是否启用控件映射")]
        public void SetIsUse(Control t, bool s)
        {
            GetSetupModel(t).IsUse = s;
        }

        [Category("DataBind")]
        [Description("控件的显示值")]
        public string GetDisplayMember(Control t)
        {
            return GetSetupModel(t).DisplayMember;
        }
        [Category("DataBind")]
        [Description("控件的显示值")]
        public void SetDisplayMember(Control t, string s)
        {
            GetSetupModel(t).DisplayMember = s;
        }

        [Category("DataBind")]
        [Description("获取控件存储值")]
        public string GetValueMember(Control t)
        {
            return GetSetupModel(t).ValueMember;
        }
        [Category("DataBind")]
        [Description("获取控件存储值")]
        public void SetValueMember(Control t, string s)
        {
            GetSetupModel(t).ValueMember = s;
        }

        [Category("DataBind")]
        [Description("回车执行Tab按键")]
        public bool GetEnterIsTab(Control t)
        {
            return GetSetupModel(t).EnterIsTab;
        }
        [Category("DataBind")]
        [Description("回车执行Tab按键")]
        public void SetEnterIsTab(Control t, bool yes)
        {
            GetSetupModel(t).EnterIsTab = yes;
        }
        #endregion

        #region 复制控件数据

        /// <summary>
        /// Static, so a copy made on one form can be pasted on another through any DCM instance.
        /// </summary>
        static Dictionary<string, object> CopyObject;
        private bool IsRegisterCopy;

        public void RegisterCopyKey(Form form)
        {
            // The flag belongs to the instance and is set even when form is null, so only the
            // first call can hook a form. Form.KeyDown sees keys pressed in child controls only
            // when the form's KeyPreview is true.
            if (IsRegisterCopy) return;
            IsRegisterCopy = true;
            if (form != null)
            {
                form.KeyDown -= Form_KeyDown;
                form.KeyDown += Form_KeyDown;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+C takes a snapshot of the mapped values; the message is shown only when the
            // form is a FrmBase.
            if (Control.ModifierKeys == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.C)
            {
                CopyObject = this.GetDictionaryByControl();
                FrmBase frm = sender as FrmBase;
                frm?.ShowMessage("已复制");
                return;
            }
            if (Control.ModifierKeys == (Keys.Control | Keys.Alt) && e.KeyCode == Keys.V)
            {
                // Paste applies the snapshot once and then drops it; a second paste passes null,
                // which SetControlByDictionary ignores.
                this.SetControlByDictionary(CopyObject);
                CopyObject?.Clear();
                //清空内存
                CopyObject = null;
                return;
            }
        }
        #endregion

        /// <summary>
        /// 控件数据
        /// </summary>
        public class SetupModel
        {
            /// <summary>
            /// 控件的显示值 
            /// </summary>
            public string DisplayMember { get; set; }

            /// <summary>
            /// 控件的值
            /// </summary>
            public string ValueMember { get; set; }

            public bool EnterIsTab { get; set; } = true;
            /// <summary>
            /// Defaults to false here, but GetSetupModel sets it to true on every model it creates.
            /// </summary>
            public bool IsUse { get; set; }
            /// <summary>
            /// 绑定控件
            /// </summary>
            public IEditDCM BindControl { get; set; }
        }
    }
}
