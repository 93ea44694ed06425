/*
 * Runs the WinForms message loop on an STA thread with FrmDemo as the main form. The static
 * FrmBase.IsManager flag is set before the form is created.
 */
using System;
using System.Windows.Forms;
using SelvaZa.Win;

namespace SelvaZaDemo
{
    static class Program
    {
        /// <summary>
        /// 示例程序：以管理员身份打开示例窗体（对话框的编辑按钮只对管理员可用）
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmBase.IsManager = true;
            Application.Run(new FrmDemo());
        }
    }
}
