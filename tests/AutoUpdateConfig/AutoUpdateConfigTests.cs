/*
 * Tests the release tool's three forms against the update site that SiteFixture starts: the file
 * picker's output, the upload-status window driven by a custom pack sender, and the config form's
 * refresh and delete. Each test gets its own temp root with a sub folder, created in the
 * constructor and deleted in Dispose, plus a random file name so server-side records never
 * collide. Tests that build the SOAP proxy run their body in a throw-away AppDomain through
 * InProxyDomain, passing values with SetData and reading them back with Data. MsgBoxes answers the
 * confirmation boxes that deletion raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoUpdateConfig;
using AutoUpdateConfig.WebReference;
using Tests.AutoUpdateService;
using Tests.SelvaZaWin;
using Xunit;

namespace Tests.AutoUpdateConfigTests
{
    /// <summary>
    /// 发布工具：FrmReleaseFiles 选出的文件交给 FrmUploadStatus，经 wsdl 生成的代理分包上传到启动的站点；FrmConfig 刷新、删除。
    /// 文件路径以反斜杠拼接：测试进程须在 MONO_IOMAP=all 下运行（tests/test.runsettings）
    /// </summary>
    public class AutoUpdateConfigTests : IClassFixture<SiteFixture>, IDisposable
    {
        private readonly SiteFixture _Site;
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "upconfig" + Guid.NewGuid().ToString("N"));
        private readonly string _Name = "t" + Guid.NewGuid().ToString("N") + ".bin";

        public AutoUpdateConfigTests(SiteFixture site)
        {
            _Site = site;
            Directory.CreateDirectory(Path.Combine(_Root, "sub"));
        }

        public void Dispose() { Directory.Delete(_Root, true); }

        private string Write(string relative, int length)
        {
            var data = new byte[length];
            // Seeding with the length makes the bytes repeatable, so two writes of the same length
            // give the same content.
            new Random(length).NextBytes(data);
            string file = Path.Combine(_Root, relative);
            File.WriteAllBytes(file, data);
            return file;
        }

        [Fact]
        public void ReleaseFiles_ListsFilesUnderRoot_ReturnsCheckedOnesAsFolderAndName()
        {
            Write("a.txt", 10);
            Write(Path.Combine("sub", "b.bin"), 20);
            Write(Path.Combine("sub", "c.txt"), 30);
            var frm = Ui.Show(new FrmReleaseFiles());
            var txt = (TextBox)frm.Controls["txtRootPath"];
            var list = (CheckedListBox)frm.Controls["clbFiles"];
            // The root is typed with a trailing separator, and RootPath below comes back without
            // it.
            txt.Text = _Root + Path.DirectorySeparatorChar;
            Ui.Key(txt, Keys.Return);
            // Items are paths under the root joined with '/', and every file starts out checked.
            Assert.Equal(new[] { "a.txt", "sub/b.bin", "sub/c.txt" }, list.Items.Cast<string>());
            Assert.Equal(3, list.CheckedItems.Count);

            // Unchecking sub/c.txt leaves two files. OK turns them into entries whose RelativePath
            // is the absolute folder and whose FileName is the bare name.
            list.SetItemChecked(2, false);
            ((Button)frm.Controls["btnOK"]).PerformClick();
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal(_Root, frm.RootPath);
            List<UploadFileModel> files = frm.UploadFileList;
            Assert.Equal(new[] { _Root + "|a.txt", _Root + "/sub|b.bin" }, files.Select(f => f.RelativePath + "|" + f.FileName));
            // FrmUploadStatus 读 RelativePath + "\" + FileName，向服务端发去掉根目录的部分
            Assert.All(files, f => Assert.True(File.Exists(f.RelativePath + "\\" + f.FileName)));
            Assert.Equal(new[] { "", "/sub" }, files.Select(f => f.RelativePath.Replace(frm.RootPath, "")));
            frm.Close();
        }

        /// <summary>
        /// Mono：构造 SoapHttpClientProtocol 会把所在 AppDomain 的 ConfigurationManager 换成 Web 配置，
        /// 别的测试便读不到 Tests.dll.config；所以用到代理的测试在另一个 AppDomain 中运行，用完卸载
        /// </summary>
        private void InProxyDomain(CrossAppDomainDelegate body)
        {
            // The new domain reuses this domain's setup so it finds the same assemblies and
            // config. The body reads what it needs through Data, so those values are stored with
            // SetData before DoCallBack.
            var domain = AppDomain.CreateDomain("proxy", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("root", _Root);
                domain.SetData("name", _Name);
                domain.SetData("updatePath", _Site.UpdatePath);
                domain.SetData("body", body);
                domain.DoCallBack(RunBody);
            }
            finally { AppDomain.Unload(domain); }
        }

        /// <summary>
        /// This method is static, so DoCallBack has no instance to carry into the other domain; the
        /// body itself arrives through the domain's data slot.
        /// </summary>
        static void RunBody()
        {
            try { ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))(); }
            catch (Exception e) { throw new Exception(e.ToString()); } // xunit 的断言异常不能跨 AppDomain
        }

        static string Data(string name) => (string)AppDomain.CurrentDomain.GetData(name);

        [Fact]
        public void UploadStatus_SendsFileInPacksThroughProxy_ClosesWithOK()
        {
            Write(Path.Combine("sub", _Name), 2000);
            InProxyDomain(() =>
            {
                string file = Path.Combine(Data("root"), "sub", Data("name"));
                var server = new ConfigServer();
                int packs = 0;
                // The dialog should close with OK once both packs are sent. The file then sits
                // under UpdatePath/sub, and its record carries the length and a write time within
                // one second. The record is deleted afterwards so the site is left as it was.
                var up = new UploadParam
                {
                    // 1000 字节一包：两包，最后一包是满的
                    BuffLength = 1000, RootPath = Data("root"),
                    UploadFileFun = m => { packs++; server.UploadFile(m); },
                    UploadFileList = new List<UploadFileModel> { new UploadFileModel { RelativePath = Path.GetDirectoryName(file), FileName = Data("name") } }
                };
                using (var frm = new FrmUploadStatus(up))
                    Assert.Equal(DialogResult.OK, frm.ShowDialog());

                Assert.Equal(2, packs);
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(Data("updatePath"), "sub", Data("name"))));
                TFileInfo rec = server.GetFileInfo().Single(f => f.FileName == Data("name"));
                Assert.Equal(2000, rec.FileLength);
                Assert.Equal(File.GetLastWriteTime(file), rec.FileLastTime, TimeSpan.FromSeconds(1));
                server.DeleteFile(new[] { (int)rec.Id });
            });
        }

        /// <summary>
        /// 显示上传状态窗口，5 秒后仍开着时以 Cancel 关闭；返回窗口的结果与每次上传的包序号
        /// </summary>
        private DialogResult ShowUploadStatus(string file, Action<UploadFileModel> upload, List<int> packs)
        {
            // Each pack's index is recorded before upload runs, so a pack whose upload throws
            // still shows up in packs.
            var up = new UploadParam
            {
                BuffLength = 1000, RootPath = _Root,
                UploadFileFun = m => { packs.Add(m.CurrentPackIndex); upload(m); },
                UploadFileList = new List<UploadFileModel> { new UploadFileModel { RelativePath = Path.GetDirectoryName(file), FileName = Path.GetFileName(file) } }
            };
            using (var frm = new FrmUploadStatus(up))
            using (var guard = new Timer { Interval = 5000 })
            {
                // If the window has not closed itself after 5 seconds, setting DialogResult ends
                // ShowDialog with Cancel. A stuck upload then fails the assertion instead of
                // hanging the run.
                guard.Tick += (s, e) => frm.DialogResult = DialogResult.Cancel;
                guard.Start();
                return frm.ShowDialog();
            }
        }

        [Fact]
        public void UploadStatus_FailedPackStopsItsFile_OnlyEmptyFilesCloseWithOK()
        {
            // 第一包失败：该文件其余各包不再以错位的数据与序号上传，窗口不以 OK 关闭
            var packs = new List<int>();
            // 2500 bytes in 1000-byte packs means packs 0, 1 and 2. The throw on pack 0 must keep
            // 1 and 2 from being sent, so packs is just [0] and only the guard timer closes the
            // window.
            Assert.Equal(DialogResult.Cancel, ShowUploadStatus(Write("c.bin", 2500), m => { if (m.CurrentPackIndex == 0) throw new Exception("网络错误"); }, packs));
            Assert.Equal(new[] { 0 }, packs);

            // 空文件没有要上传的包：窗口仍以 OK 关闭
            packs.Clear();
            // Write with length 0 creates an empty file. No upload call happens, and the window
            // returns OK by itself before the guard fires.
            Assert.Equal(DialogResult.OK, ShowUploadStatus(Write("e.bin", 0), m => { }, packs));
            Assert.Empty(packs);
        }

        [Fact]
        public void ConfigForm_RefreshShowsServerFiles_DeleteRemovesSelected()
        {
            InProxyDomain(() =>
            {
                // A single finished 5-byte pack under sub gives the server one record with this
                // test's name before the form loads.
                new ConfigServer().UploadFile(new UploadFileModel { RelativePath = "sub", FileName = Data("name"), FileStream = new byte[5], FileStreamLength = 5, IsFinish = true, FileLastTime = DateTime.Now });
                var frm = Ui.Show(new FrmConfig());
                var tools = ((ToolStrip)frm.Controls["toolStrip1"]).Items;
                var dgv = (DataGridView)frm.Controls["dgv"];
                tools["tsbtnRefreshData"].PerformClick();
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["col_FileName"].Value == Data("name"));
                Assert.Equal(1, row.Cells["col_FileVersion"].Value);

                // Clearing the selection first makes this row the only selected one, so the
                // confirmation counts exactly one record.
                dgv.ClearSelection();
                row.Selected = true;
                Assert.Equal(new[] { "一共选中1条记录,确实要删除吗?", "删除完成!" }, MsgBoxes.AnswerOK(() => tools["tsbtnDelete"].PerformClick()));
                Assert.DoesNotContain(dgv.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["col_FileName"].Value == Data("name"));
                Assert.False(File.Exists(Path.Combine(Data("updatePath"), "sub", Data("name"))));
                frm.Close();
            });
        }
    }

    /// <summary>
    /// 对 action 弹出的每个提示框(Mono 的 MessageBoxForm)按“确定”，返回各提示框的文字
    /// </summary>
    static class MsgBoxes
    {
        /// <summary>
        /// Unlike in Msg.Click, the timer keeps running, so every box raised by action is answered
        /// in turn. Pressing OK instead of closing makes a confirmation return OK, and the action
        /// goes on to its next box.
        /// </summary>
        public static List<string> AnswerOK(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            action();
            timer.Dispose();
            return texts;
        }
    }
}
