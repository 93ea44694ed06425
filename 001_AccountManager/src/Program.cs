/*
 * Runs the login dialog first and starts the message loop with JiZhangView only when it returns
 * OK; closing or cancelling it ends the process. The login form is disposed before the main window
 * starts.
 */
using System;
using System.Windows.Forms;

namespace AccountManager
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：先登录，登录成功后打开记账页面
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (FrmLogin frmLogin = new FrmLogin())
            {
                //取消登录时退出程序
                if (frmLogin.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new JiZhangView());
        }
    }
}
