/*
 * Base form for the program's windows. On load, unless it is open in the designer, it runs the
 * grid column setup before base.OnLoad raises Load, so subclass Load handlers see the columns in
 * place. It holds the admin flag and the rights string for whoever opens it. It also offers
 * message, yes/no and text input dialogs, each owned by this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvaZa.Utils;
using SelvaZa.Win.ExtendGridView;

namespace SelvaZa.Win
{
    /// <summary>
    /// 窗体基类
    /// 载入时按窗体名（ContainerName）从 Sys_GridColumn 建立表格的列；提供权限参数与提示、询问、输入框
    /// </summary>
    public class FrmBase : Form, IFormContainer
    {
        #region 权限

        /// <summary>
        /// 当前用户是否管理员（由程序登录后设置）
        /// </summary>
        public static bool IsManager { get; set; }

        /// <summary>
        /// 控件权限参数（格式见 ControlRights.InitControlRights），由打开窗体的程序设置
        /// </summary>
        public string ControlRightsArgs { get; set; }

        #endregion

        #region IFormContainer

        /// <summary>
        /// 容器名，即窗体的 Name
        /// </summary>
        public virtual string ContainerName
        {
            // Grid configuration is looked up by this value, so renaming the form or overriding
            // this changes which configuration rows are read.
            get { return Name; }
        }

        #endregion

        /// <summary>
        /// The DesignMode check keeps the column setup from running when the form is opened in the
        /// designer.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // 先按配置建立表格的列，窗体自己的 Load 事件再绑定数据
            if (!DesignMode) this.InitGridView();
            base.OnLoad(e);
        }

        #region 提示、询问、输入

        /// <summary>
        /// 显示提示
        /// </summary>
        public void ShowMessage(string msg)
        {
            // The caption is the form's own Text, so each message shows which window raised it.
            MessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 询问，选“是”时返回 true
        /// </summary>
        public bool ShowQuestion(string msg, string caption)
        {
            return MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 输入框：按确定时把输入的文本交给 saveHandle，成功才关闭并返回 true；
        /// 失败时提示其信息，输入框不关；取消返回 false
        /// </summary>
        /// <param name="saveHandle">保存输入的文本</param>
        /// <param name="caption">标题</param>
        /// <param name="defaultText">默认文本</param>
        public bool ShowInput(Func<string, ApiResult> saveHandle, string caption, string defaultText = "")
        {
            // ShowDialog does not dispose a modal form, so the using block frees the dialog and
            // its controls once the call returns.
            using (Form frm = new Form())
            {
                TextBox txt = new TextBox { Text = defaultText, Location = new Point(12, 15), Width = 336 };
                Button btnOK = new Button { Text = "确定", Location = new Point(192, 50), Size = new Size(75, 28) };
                // Only Cancel has a DialogResult, so it closes the dialog on its own; OK closes it
                // only when its click handler sets frm.DialogResult.
                Button btnCancel = new Button { Text = "取消", Location = new Point(273, 50), Size = new Size(75, 28), DialogResult = DialogResult.Cancel };
                btnOK.Click += (s, e) =>
                {
                    ApiResult r = saveHandle(txt.Text);
                    if (r)
                    {
                        // Setting DialogResult on a modal form closes it, and ShowDialog then
                        // returns OK.
                        frm.DialogResult = DialogResult.OK;
                        return;
                    }
                    // A failed save leaves the dialog open for another try; a null result shows no
                    // message.
                    if (r != null) ShowMessage(r.msg);
                };
                frm.Text = caption;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                frm.ClientSize = new Size(360, 90);
                frm.Controls.AddRange(new Control[] { txt, btnOK, btnCancel });
                // Enter clicks OK, which runs the save, and Esc clicks Cancel.
                frm.AcceptButton = btnOK;
                frm.CancelButton = btnCancel;
                // True only after a successful save; the title bar close button returns Cancel,
                // which gives false.
                return frm.ShowDialog(this) == DialogResult.OK;
            }
        }

        #endregion
    }
}
