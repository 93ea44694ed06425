/*
 * Drives the account manager's WinForms screens and its update helper from xunit. Msg.Click
 * presses a button and returns the text of the message box it raises, or null, so tests can assert
 * on exact prompts. Choose picks a record from the drop-down grid. The update tests run
 * AccountManager.AutoUpdate.exe under mono in a chosen folder and compare its printed line with
 * the assembly version of the compiled exe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountManager;
using AccountManager.AL.Enums;
using AccountManager.Runtime;
using AccountManagerTests;
using Tests.SelvaZaWin;
using Xunit;

namespace AccountManagerAppTests
{
    /// <summary>
    /// 按下按钮并关闭它弹出的提示框(Mono 的 MessageBoxForm)，返回提示的文字；没有提示框时为 null
    /// </summary>
    static class Msg
    {
        public static string Click(Form frm, string buttonName)
        {
            // The timer polls every 100 ms. A modal message box runs its own message loop, so Tick
            // still fires while PerformClick is blocked on it; Tick reads the private text and
            // closes the box, and PerformClick can then return.
            string msg = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                msg = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();
            ((Button)frm.Controls[buttonName]).PerformClick();
            // If the click raised no box, the timer never stopped and is disposed here, leaving
            // msg null. DoEvents then handles messages queued by the click or by closing the box,
            // before the caller inspects the form.
            timer.Dispose();
            Application.DoEvents();
            return msg;
        }
    }

    /// <summary>
    /// 记账页面：账户、账目类型经 ComboxList 从数据库选出，记一笔支出后表格显示它
    /// </summary>
    public class JiZhangViewTests : AmTestBase
    {
        /// <summary>输入 text 回车，下拉表格显示数据库中的行；下键、回车选中第一行</summary>
        static DataGridView Choose(Form frm, TextBox tb, string text)
        {
            Ui.TypeEnter(tb, text);
            // The drop-down is whichever grid is not the form's own dgv; Single also fails the
            // test unless exactly one such grid exists.
            DataGridView list = frm.Controls.OfType<DataGridView>().Single(g => g.Name != "dgv");
            Assert.True(list.Visible);
            Assert.Equal(1, list.Rows.Count);
            // Down moves into the list and Return takes the highlighted row. That hides the list
            // and fills the text box with the name and its Tag with the id.
            Ui.Key(tb, Keys.Down);
            Ui.Key(list, Keys.Return);
            Assert.False(list.Visible);
            return list;
        }

        [Fact]
        public void DropDownFindsAccountAndType_ExpenseShowsInGrid()
        {
            var act = NewAccount("act");
            var type = NewType("type", EnConsumeTypeCategory.ZhiChu);
            // A second account gives the lookup a row it has to leave out, since Choose asserts
            // that exactly one row matches.
            NewAccount("other");
            var frm = Ui.Show(new JiZhangView());
            var txtAccount = (TextBox)frm.Controls["txtAccount"];
            var txtType = (TextBox)frm.Controls["txtConsumeType"];
            var dgv = (DataGridView)frm.Controls["dgv"];
            Assert.Equal(0, dgv.Rows.Count);

            // 业务层拒绝时显示其信息
            Assert.Equal("请选择账户!", Msg.Click(frm, "btnZhiChu"));

            Choose(frm, txtAccount, "act" + Tag);
            Assert.Equal(act.ActName, txtAccount.Text);
            Assert.Equal(act.Id, txtAccount.Tag);
            Choose(frm, txtType, Tag);
            Assert.Equal(type.TypeName, txtType.Text);
            Assert.Equal(type.Id, txtType.Tag);

            frm.Controls["txtConsumeName"].Text = "bus";
            frm.Controls["txtAmount"].Text = "12.5";
            Assert.Null(Msg.Click(frm, "btnZhiChu"));
            // An expense of 12.5 is stored as a negative amount, both in the account's balance and
            // in the grid's only row.
            Assert.Equal(-12.5m, BalanceOf(act));
            Assert.Equal(1, dgv.Rows.Count);
            Assert.Equal(-12.5m, dgv.Rows[0].Cells["col_Amount"].Value);
            Assert.Equal(type.TypeName, dgv.Rows[0].Cells["col_ConsumeTypeName"].Value);
            frm.Close();
        }
    }

    public class LoginAndAutoUpdateTests
    {
        [Fact]
        public void LoginDialogRefusesEmptyAndWrongPair_StaysOpen()
        {
            // LoginInfo is static, so it is cleared first to make the null check below depend on
            // this dialog alone.
            LoginInfo.SetLoginInfo(null);
            var frm = Ui.Show(new FrmLogin());
            frm.Controls["txtLoginName"].Text = "admin";
            Assert.Equal("请输入登录名和密码!", Msg.Click(frm, "btnLogin"));
            frm.Controls["txtLoginPwd"].Text = "1234";
            Assert.Equal("登录名或密码错误!", Msg.Click(frm, "btnLogin"));
            // A refused pair leaves the dialog visible, with no DialogResult and nobody logged in.
            // Only admin/123 closes it with OK and records the login name.
            Assert.True(frm.Visible);
            Assert.Equal(DialogResult.None, frm.DialogResult);
            Assert.Null(LoginInfo.LoginState);

            frm.Controls["txtLoginPwd"].Text = "123";
            Assert.Null(Msg.Click(frm, "btnLogin"));
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal("admin", LoginInfo.LoginState.LoginName);
        }

        /// <summary>编译出的 AccountManager.exe(测试程序集可能是影子副本，取其原位置)</summary>
        static readonly string AmExe = new Uri(typeof(FrmLogin).Assembly.CodeBase).LocalPath;

        /// <summary>运行 AccountManager.AutoUpdate.exe(标准输入给它一个键)，返回退出码与输出</summary>
        static Tuple<int, string> RunAutoUpdate(string folder)
        {
            string exe = Path.Combine(Path.GetDirectoryName(AmExe), "AccountManager.AutoUpdate.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                WorkingDirectory = folder, UseShellExecute = false,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (var p = Process.Start(psi))
            {
                // An empty line, with stdin then closed, answers the updater's wait for a key so
                // it can exit on its own.
                p.StandardInput.WriteLine();
                p.StandardInput.Close();
                // Standard output is read to its end before waiting, so a full pipe cannot stall
                // the child. WaitForExit then bounds the run at 30 seconds.
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(30000));
                return Tuple.Create(p.ExitCode, output.Trim());
            }
        }

        [Fact]
        public void AutoUpdatePrintsVersionOfAccountManagerExeInWorkingFolder()
        {
            var r = RunAutoUpdate(Path.GetDirectoryName(AmExe));
            Assert.Equal(0, r.Item1);
            Assert.Equal(AssemblyName.GetAssemblyName(AmExe).Version.ToString(), r.Item2);

            // 当前文件夹中没有 AccountManager.exe 时不显示版本
            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            r = RunAutoUpdate(empty);
            Directory.Delete(empty);
            Assert.NotEqual(0, r.Item1);
            Assert.Equal("", r.Item2);
        }
    }
}
