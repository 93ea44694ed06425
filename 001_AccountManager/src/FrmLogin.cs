/*
 * Shows a login dialog that passes the typed name and password to ALLogin.Login. On success it
 * sets DialogResult to OK and closes; on failure it warns and stays open. Cancel or Esc returns
 * Cancel.
 */
using System;
using System.Windows.Forms;
using AccountManager.AL;

namespace AccountManager
{
    /// <summary>
    /// 登录窗口
    /// </summary>
    public partial class FrmLogin : Form
    {
        private readonly ALLogin _ALObj = new ALLogin();

        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登录：成功时关闭窗口并返回 OK，失败时提示并留在本窗口
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Whitespace-only input passes this check and still reaches Login.
            if (string.IsNullOrEmpty(txtLoginName.Text) || string.IsNullOrEmpty(txtLoginPwd.Text))
            {
                MessageBox.Show(this, "请输入登录名和密码!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (_ALObj.Login(txtLoginName.Text, txtLoginPwd.Text))
            {
                // Program.Main reads this OK to decide whether to open the main window.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, "登录名或密码错误!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtLoginPwd.Focus();
                txtLoginPwd.SelectAll();
            }
        }
    }
}
