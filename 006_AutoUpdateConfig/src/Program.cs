/*
 * Starts the WinForms application on an STA thread with visual styles enabled, and runs the
 * FrmConfig window until it closes.
 */
using System;
using System.Windows.Forms;

namespace AutoUpdateConfig
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：打开自动更新配置窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmConfig());
        }
    }
}
