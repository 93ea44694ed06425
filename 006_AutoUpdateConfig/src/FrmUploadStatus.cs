/*
 * Shows a modal window that uploads the chosen files to the server in fixed-size packs on a
 * background thread. Load first totals the packs across all files and uses that total as the
 * progress bar maximum, then starts one thread running UploadThreadFun. UploadThreadFun dequeues
 * one file under a lock, reads and sends its packs through the supplied delegate, and then calls
 * itself for the next file. Each sent pack advances the bar through SetProgressAdd on the UI
 * thread, and reaching the total sets DialogResult to OK, which closes the form. UploadParam
 * carries the pack size, root path, delegate and file list in from the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;

namespace AutoUpdateConfig
{
    /// <summary>
    /// 上传状态窗口
    /// </summary>
    public class FrmUploadStatus : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is the divisor for every pack count, so it must be above zero.
        /// </summary>
        private int _BuffLength;//单次上传的字节流长度
        private string _RootPath;//上传文件的根目录
        /// <summary>
        /// 上传文件的方法(委托)
        /// </summary>
        private UploadFileHandle UpFileFunction;//上传文件的方法
        /// <summary>
        /// 总共上传的文件个数
        /// </summary>
        private List<WebReference.UploadFileModel> _UploadFileList;
        /// <summary>
        /// The queue holds the same model objects as _UploadFileList; UploadThreadFun drains the
        /// queue, which leaves the list intact for the count in Load.
        /// </summary>
        private Queue<WebReference.UploadFileModel> _UploadQueueList;
        /// <summary>
        /// Summed in Load and used as the progress bar Maximum; a value of 0 makes UploadThreadFun
        /// close the form itself.
        /// </summary>
        private int _UploadCount = 0;//总共需要上传的次数
        /// <summary>
        /// Set the first time the queue is found empty, so the closing step runs only once.
        /// </summary>
        private bool isClose = false;
        public FrmUploadStatus(UploadParam up)
        {
            InitializeComponent();

            _BuffLength = up.BuffLength;
            _RootPath = up.RootPath;
            UpFileFunction = up.UploadFileFun;
            _UploadFileList = up.UploadFileList;
            _UploadQueueList = new Queue<WebReference.UploadFileModel>(up.UploadFileList);

            // The upload thread's and the thread-pool callback's control changes go through Invoke
            // (AddPromptInfo, SetProgressAdd, DialogResult).
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void AddPromptInfo(string txt, params object[] agrs)
        {
            //Mono 的控件只能在界面线程上改（Windows 的 SendMessage 会代为转到界面线程）
            //（问控件本身：Load 时 Mono 的窗体尚未记下界面线程）
            if (txtMsgs.InvokeRequired) { txtMsgs.Invoke(new Action(() => AddPromptInfo(txt, agrs))); return; }
            // The arguments are formatted first, then a timestamp prefix and a line break are
            // added; with 3 as the argument, "一共需要上传: {0} 次" becomes "[time]一共需要上传: 3 次\r\n".
            string realTxt = string.Format(txt, agrs);
            realTxt = string.Format("[{1}]{0}\r\n", realTxt, DateTime.Now);

            // Inserting at index 0 keeps the newest message at the top of the box.
            txtMsgs.Text = txtMsgs.Text.Insert(0, realTxt);
        }

        /// <summary>
        /// Called only from Load on the UI thread, so it does not go through Invoke.
        /// </summary>
        private void InitiProgressBar(int maxNum)
        {
            progressBar1.Maximum = maxNum;
            progressBar1.Value = 0;
        }

        private void SetProgressAdd()
        {
            // Calls from the upload thread are re-run on the UI thread, so the increment and the
            // check below both happen there.
            if (progressBar1.InvokeRequired) { progressBar1.Invoke(new Action(SetProgressAdd)); return; }
            lock(this)
            {
                progressBar1.Value += 1;
                // Pumps pending messages so the bar and the log repaint while packs keep arriving.
                Application.DoEvents();   //从队列中取出事件并将他们进行发送

                // Reaching Maximum means every counted pack has been sent. Setting DialogResult is
                // what closes the modal form and returns OK to FrmConfig. A file of zero bytes
                // adds no packs, so a selection of only empty files leaves Maximum at 0: that
                // form is closed by UploadThreadFun once the queue is empty.
                if (progressBar1.Value == progressBar1.Maximum)
                {
                    //提交完了,等待0.2秒,关窗口
                    ThreadPool.QueueUserWorkItem((a) =>
                    {
                        Thread.Sleep(200);
                        // The pool thread cannot set DialogResult on the form directly, so it goes
                        // through Invoke to close the modal form on its UI thread.
                        this.Invoke(new Action(() => this.DialogResult = DialogResult.OK));
                    });
                }
            }
        }

        /// <summary>
        /// Uploads the files in a single loop over _UploadFileList, using the same pack logic as
        /// UploadThreadFun but without the queue, the lock or the per-pack exception handling, and
        /// sets DialogResult to OK after the last file.
        /// </summary>
        private void UploadThreadFun_bak()
        {
            foreach(var upModel in _UploadFileList)
            {
                AddPromptInfo("正在上传文件:{0}", upModel.FileName);
                string fullPath = upModel.RelativePath + "\\" + upModel.FileName;
                //相对于发布根目录的路径
                upModel.RelativePath = upModel.RelativePath.Replace(_RootPath, "");
                upModel.StartPosition = 0;
                //记录原文件的修改时间
                upModel.FileLastTime = File.GetLastWriteTime(fullPath);

                //文件的最大包数
                int maxPack = 0;
                //文件最后一次上传的字节数
                long lastLength = 0;
                using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    maxPack = (int)(fs.Length / _BuffLength);
                    lastLength = fs.Length % _BuffLength;
                    if (lastLength != 0)
                    {
                        maxPack++;
                    }
                    upModel.FileStreamLength = fs.Length;
                    upModel.MaxPackIndex = maxPack - 1;//从0开始计数

                    for (int i = 0; i < maxPack; ++i)
                    {
                        AddPromptInfo("正在上传文件:{0},第{1}包,共{2}包", upModel.FileName, i + 1, maxPack);
                        upModel.CurrentPackIndex = i;
                        if (i == maxPack - 1)
                        {
                            //该次上传是该文件的最后一包
                            upModel.IsFinish = true;
                            //文件调用 (方案一)
                            upModel.FileStream = new byte[lastLength == 0 ? _BuffLength : lastLength];
                        }
                        else
                        {
                            //一般文件上传调用
                            upModel.FileStream = new byte[_BuffLength];
                        }

                        //准备给上传的流赋值
                        fs.Position = upModel.StartPosition;
                        fs.Read(upModel.FileStream, 0, upModel.FileStream.Length);

                        //上传文件
                        UpFileFunction(upModel);
                        //指示下一次上传的起始位置
                        upModel.StartPosition += _BuffLength;

                        SetProgressAdd();//进度条相关

                        AddPromptInfo("上传文件:{0} 第 {1} 包完成", upModel.FileName, i + 1);
                    }
                    AddPromptInfo("上传文件:{0} 完成", upModel.FileName);
                }
            }

            this.Invoke(new Action(() => DialogResult = DialogResult.OK));
        }

        /// <summary>
        /// Each call handles one dequeued file from start to finish, then recurses for the next
        /// one; the call that finds the queue empty ends the chain.
        /// </summary>
        private void UploadThreadFun()
        {
            WebReference.UploadFileModel upModel = null;
            // LockerObj is static, so this lock is shared by every FrmUploadStatus instance and
            // not only by this form.
            lock (LockerObj)
            {
                //从队列里取一个
                if (_UploadQueueList.Count == 0)
                {
                    //取完了
                    if (isClose) return;
                    isClose = true;
                    //没有要上传的包(所选文件都是空文件),进度条不会走到头,在这里关窗口
                    if (_UploadCount == 0) this.Invoke(new Action(() => this.DialogResult = DialogResult.OK));

                    return;
                }
                upModel = _UploadQueueList.Dequeue();
            }//lock

            int maxPack = 0;//文件的最大包数
            long lastLength = 0;//文件最后一次上传的字节数
            bool isFail = false;//该文件有一包上传失败
            AddPromptInfo("正在上传文件:{0}", upModel.FileName);
            // At this point RelativePath still holds the file's full directory; with a root of
            // C:\pub and a directory of C:\pub\lib, the file is opened from C:\pub\lib, and the
            // line below turns the path sent to the server into \lib, removing every occurrence of
            // the root text.
            string fullPath = upModel.RelativePath + "\\" + upModel.FileName;
            //相对于发布根目录的路径
            upModel.RelativePath = upModel.RelativePath.Replace(_RootPath, "");
            upModel.StartPosition = 0;
            //记录原文件的修改时间
            upModel.FileLastTime = File.GetLastWriteTime(fullPath);
            FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                // Worked example with 102400-byte packs: 250000 bytes gives 2 whole packs and a
                // 45200-byte remainder, so maxPack is 3 and MaxPackIndex is 2. A file of 204800
                // bytes gives maxPack 2, and an empty file gives maxPack 0, which skips the loop
                // and sends nothing.
                maxPack = (int)(fs.Length / _BuffLength);
                lastLength = fs.Length % _BuffLength;
                if (lastLength != 0)
                {
                    maxPack++;
                }
                upModel.FileStreamLength = fs.Length;
                upModel.MaxPackIndex = maxPack - 1;//从0开始计数

                for (int i = 0; i < maxPack; ++i)
                {
                    try
                    {
                        AddPromptInfo("正在上传文件:{0},第{1}包,共{2}包", upModel.FileName, i + 1, maxPack);
                        upModel.CurrentPackIndex = i;
                        // The final pack sets IsFinish and carries only the remainder bytes, or a
                        // full pack when the length divides exactly.
                        if (i == maxPack - 1)
                        {
                            //该次上传是该文件的最后一包
                            upModel.IsFinish = true;
                            //文件调用 (方案一)
                            upModel.FileStream = new byte[lastLength == 0 ? _BuffLength : lastLength];
                        }
                        else
                        {
                            //一般文件上传调用
                            upModel.FileStream = new byte[_BuffLength];
                        }

                        //准备给上传的流赋值
                        fs.Position = upModel.StartPosition;
                        // The pack is read from StartPosition, which starts at 0 and moves forward
                        // by _BuffLength after each send, giving offsets 0, 102400 and 204800 for
                        // the three-pack example.
                        fs.Read(upModel.FileStream, 0, upModel.FileStream.Length);

                        //上传文件
                        UpFileFunction(upModel);
                        //指示下一次上传的起始位置
                        upModel.StartPosition += _BuffLength;

                        // Called once per successfully sent pack; the bar reaches Maximum only if
                        // this count matches the total that Load computed.
                        SetProgressAdd();//进度条相关

                        AddPromptInfo("上传文件:{0} 第 {1} 包完成", upModel.FileName, i + 1);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and the file's remaining packs are not sent, so no
                        // later pack goes out with the wrong data or index. The progress bar then
                        // stays short of Maximum and the form stays open with the error shown.
                        AddPromptInfo("上传文件:{0} 失败 第 {1} 包,异常原因:\r\n{2}", upModel.FileName, i + 1,ex.Message);
                        isFail = true;
                        break;
                    }
                }
                // Written only when every pack of the file was sent.
                if (!isFail) AddPromptInfo("上传文件:{0} 完成", upModel.FileName);
            }
            finally
            {
                // Closes the file whether the packs finished or the loop stopped on a failure.
                if (fs != null) fs.Dispose();
            }

            //递归方式,实现多线程的循环按顺序上传
            UploadThreadFun();
        }

        /// <summary>
        /// Packs are counted here, before the thread starts, using the same formula as
        /// UploadThreadFun, because that thread later rewrites RelativePath on these shared models;
        /// files of 250000 and 102400 bytes give 3 + 1 = 4.
        /// </summary>
        private void FrmUploadStatus_Load(object sender, EventArgs e)
        {
            //线程开启前的准备工作
            AddPromptInfo("正在计算总共需要上传的次数.");
            #region
            foreach (WebReference.UploadFileModel upModel in _UploadFileList)
            {
                string fullPath = upModel.RelativePath + "\\" + upModel.FileName;
                FileInfo fi = new FileInfo(fullPath);
                _UploadCount += (int)(fi.Length / _BuffLength);
                if (fi.Length % _BuffLength != 0)
                {
                    _UploadCount++;
                }
            }
            #endregion
            AddPromptInfo("一共需要上传: {0} 次", _UploadCount);

            // The bar has to be sized before the thread starts, since the first SetProgressAdd
            // compares its value against this Maximum.
            InitiProgressBar(_UploadCount);

            Thread myThread = new Thread(new ThreadStart(UploadThreadFun));
            // As a background thread it does not keep the process running once the foreground
            // threads exit.
            myThread.IsBackground = true;
            myThread.Start();
        }

        #region 窗体设计器构造代码
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox txtMsgs;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Guards the dequeue and empty-queue check in UploadThreadFun; because it is static, all
        /// instances share it.
        /// </summary>
        private static Object LockerObj = new Object();
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.txtMsgs = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtMsgs);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(615, 326);
            this.panel1.TabIndex = 7;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(615, 23);
            this.progressBar1.TabIndex = 5;
            // 
            // txtMsgs
            // 
            this.txtMsgs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsgs.Location = new System.Drawing.Point(0, 23);
            this.txtMsgs.Multiline = true;
            this.txtMsgs.Name = "txtMsgs";
            this.txtMsgs.Size = new System.Drawing.Size(615, 303);
            this.txtMsgs.TabIndex = 6;
            // 
            // FrmUploadStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 326);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUploadStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传状态";
            this.Load += new System.EventHandler(this.FrmUploadStatus_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }

    /// <summary>
    /// 上传文件时产生的参数
    /// </summary>
    public class UploadParam
    {
        /// <summary>
        /// Plain holder filled by FrmConfig; the FrmUploadStatus constructor copies each value out,
        /// and the list it holds is the same object whose models get modified during upload.
        /// </summary>
        private UploadFileHandle _UploadFileFun;
        private int _BuffLength;
        private string _RootPath;
        private List<WebReference.UploadFileModel> _UploadFileList;

        /// <summary>
        /// 上传文件的方法(委托)
        /// </summary>
        public UploadFileHandle UploadFileFun
        {
            get { return _UploadFileFun; }
            set { _UploadFileFun = value; }
        }
        /// <summary>
        /// 单次上传的字节流长度
        /// </summary>
        public int BuffLength
        {
            get { return _BuffLength; }
            set { _BuffLength = value; }
        }
        /// <summary>
        /// 上传文件的根目录
        /// </summary>
        public string RootPath
        {
            get { return _RootPath; }
            set { _RootPath = value; }
        }
        /// <summary>
        /// 总共上传的文件个数
        /// </summary>
        public List<WebReference.UploadFileModel> UploadFileList
        {
            get { return _UploadFileList; }
            set { _UploadFileList = value; }
        }
    }
}
